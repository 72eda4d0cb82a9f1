using UnityEngine;

public class VictoryDetector : MonoBehaviour {

	public int playerNum;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay2D(Collider2D other){
		//player num
		print ("i got collided");
		if(other.gameObject.tag == "Player" && other.gameObject.GetComponent<PlayerController>().playerNum == playerNum){
			//whichever one I'm the child of
			transform.parent.GetComponent<VictoryScript>().playersIn[playerNum] = true;
			print ("p" + playerNum + " is in");
		}
	}
	
	void OnTriggerExit2D(Collider2D other){
		//player num
		if(other.gameObject.tag == "Player" && other.gameObject.GetComponent<PlayerController>().playerNum == playerNum){
			//whichever one I'm the child of
			transform.parent.GetComponent<VictoryScript>().playersIn[playerNum] = false;
			print ("p" + playerNum + " left");
		}
	}
}
