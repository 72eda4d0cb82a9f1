/*
 * Counts down to loading scene 0 once both slots of playersIn are true, and freezes the two
 * players found by name. Once started, the countdown continues even if a player leaves.
 */
using UnityEngine;
using System.Collections.Generic;

public class VictoryScript : MonoBehaviour {

	public List<bool> playersIn;

	private bool inCountdown;

	public float endCountdown = 5;
	// Use this for initialization
	void Start () {
		// The slot indexes match playerNum values 0 and 1.
		playersIn = new List<bool>();
		playersIn.Add(false);
		playersIn.Add(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(playersIn[0] && playersIn[1] && !inCountdown){

			GameObject skeleton = GameObject.Find("skeleton");
			GameObject ghost = GameObject.Find("ghost");
			skeleton.GetComponent<PlayerController>().frozen = true;
			ghost.GetComponent<PlayerController>().frozen = true;
			inCountdown = true;

		}
		else if(inCountdown){
			endCountdown -= Time.deltaTime;
			if(endCountdown <= 0){
				Application.LoadLevel(0);
			}
		}
	}
}
