using UnityEngine;

public class ArchwayPortal : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			other.GetComponent<PlayerController>().GoToElysium();
		}
	}
}
