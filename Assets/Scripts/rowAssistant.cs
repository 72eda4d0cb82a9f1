using UnityEngine;

public class rowAssistant : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DoRowImpulse(){
		transform.parent.gameObject.GetComponent<PlayerController>().DoRowImpulse();
	}
}
