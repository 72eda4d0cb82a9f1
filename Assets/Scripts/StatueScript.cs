/*
 * Shows a statue as ready while the monster is in the other world and the monster's animator is
 * not stopped. A player touching a ready statue triggers its activation animation and is
 * remembered. SummonMonster, called through statueAssist, then wakes the monster toward that
 * player or makes it switch target.
 */
using UnityEngine;

[SelectionBase]
public class StatueScript : MonoBehaviour {

	//statue body
	private Animator anim;

	private MonsterScript monster;

	//0 is overworld, 1 is underworld!
	public int side;

	private GameObject summoningPlayer;

	// Use this for initialization
	void Start () {
		anim = GetComponentInChildren<Animator>();

		monster = GameObject.Find("badguy").GetComponent<MonsterScript>();
	}
	
	// Update is called once per frame
	void Update () {
		if(monster.curWorld == side){
			anim.SetBool("ready", false);
		}
		else{
			if(!monster.gameObject.GetComponentInChildren<Animator>().GetBool("stopped")){
				anim.SetBool("ready", true);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			if(anim.GetBool("ready")){
				anim.SetBool("ready", false);
				anim.SetTrigger("activated");
				summoningPlayer = other.gameObject;
			}
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
		}
	}

	public void SummonMonster(){
		if(monster.sleeping){
			monster.Unsleep(summoningPlayer.GetComponent<PlayerController>().playerNum);
		}
		else{
			monster.SwitchTarget();
		}
	}
}
