using UnityEngine;

public class DamageZone : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			other.gameObject.GetComponent<PlayerController>().Die();
		}
	}
}
