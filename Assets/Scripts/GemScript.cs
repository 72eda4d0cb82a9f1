/*
 * Turns a pickup into a trailing gem when a player touches it. It disables its collider so it
 * fires once, attaches to that player at height 0.64, marks the player as carrying it, and wakes a
 * sleeping monster toward that player.
 */
using UnityEngine;

[SelectionBase]
public class GemScript : MonoBehaviour {

	private Animator anim;

	private MonsterScript monster;

	// Use this for initialization
	void Start () {
		anim = GetComponentInChildren<Animator>();
		monster = GameObject.Find("badguy").GetComponent<MonsterScript>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			collider2D.enabled = false;
			anim.SetBool("trailing", true);
			transform.parent = other.transform;
			transform.localPosition = new Vector3(transform.localPosition.x, 0.64f, transform.localPosition.z);
			other.GetComponent<PlayerController>().hasGem = true;
			if(monster.sleeping){
				monster.Unsleep(other.GetComponent<PlayerController>().playerNum);
			}
		}
	}
}
