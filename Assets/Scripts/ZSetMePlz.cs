using UnityEngine;

public class ZSetMePlz : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate(){

		ZSetter.SetZ(gameObject);
	}
}
