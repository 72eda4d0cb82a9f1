/*
 * Holds per-player spawn points and Elysium flags in static lists indexed by playerNum, which
 * PlayerController reads and writes. Each frame it loads scene 0 on Escape and fades the title
 * sprites after the first stick input. It also swaps between the two player cameras and one shared
 * Elysium camera, depending on whether both players are in Elysium.
 */
using UnityEngine;
using System.Collections.Generic;

public class WorldScript : MonoBehaviour {

	public static List<GameObject> spawns;
	public static List<GameObject> elysiumSpawns;

	public static List<bool> inElys;

	public GameObject skelCam;
	public GameObject ghostCam;
	public GameObject elysCam;

	public bool switchedToElys;

	public GameObject title1Obj;
	public GameObject title2Obj;

	private SpriteRenderer title1;
	private SpriteRenderer title2;

	private bool started;

	private bool doneFade;

	private float fadeAlpha = 1.5f;

	// Use this for initialization
	void Start () {
		// The static lists are rebuilt here, and slots 0 and 1 must match the playerNum values.
		inElys = new List<bool>();
		inElys.Add(false); inElys.Add (false);

		spawns = new List<GameObject>();
		elysiumSpawns = new List<GameObject>();
		spawns.Add(GameObject.Find("p1Spawn")); spawns.Add(GameObject.Find ("p2Spawn"));
		elysiumSpawns.Add(GameObject.Find("p1ElysiumSpawn")); elysiumSpawns.Add(GameObject.Find ("p2ElysiumSpawn"));

		title1 = title1Obj.GetComponent<SpriteRenderer>();
		title2 = title2Obj.GetComponent<SpriteRenderer>();

		title1.enabled = true;
		title2.enabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)){
						Application.LoadLevel(0);
				}

		if(!started){
			if(Mathf.Abs(Input.GetAxis("p1Horiz")) > 0 || Mathf.Abs(Input.GetAxis("p1Vert")) > 0 || Mathf.Abs(Input.GetAxis("p2Horiz")) > 0 || Mathf.Abs(Input.GetAxis("p2Vert")) > 0){
				started = true;
			}
		}
		
		if(started & !doneFade){
			// fadeAlpha starts at 1.5 and is capped at 1, so the titles stay opaque for about 1.5
			// seconds and then fade out over 3 seconds.
			title1.color = new Vector4(1, 1, 1, Mathf.Min(1, fadeAlpha));
			title2.color = new Vector4(1, 1, 1, Mathf.Min(1, fadeAlpha));
			fadeAlpha -= Time.deltaTime/3;

			if(fadeAlpha <= 0){
				doneFade = true;
			}
		}

		// Both flags must be true, and switchedToElys keeps the swap from repeating every frame.
		if(inElys[0] && inElys[1] && !switchedToElys){
			switchedToElys = true;
			skelCam.GetComponent<Camera>().enabled = false;
			ghostCam.GetComponent<Camera>().enabled = false;
			ghostCam.GetComponent<AudioListener>().enabled = false;
			elysCam.GetComponent<Camera>().enabled = true;
			elysCam.GetComponent<AudioListener>().enabled = true;
			elysCam.GetComponent<StretchCam>().enabled = true;
		}

		
		// A death clears that player's flag, which lands here and restores the split view.
		if(switchedToElys & !(inElys[0] && inElys[1])){
			switchedToElys = false;
			skelCam.GetComponent<Camera>().enabled = true;
			ghostCam.GetComponent<Camera>().enabled = true;
			ghostCam.GetComponent<AudioListener>().enabled = true;
			elysCam.GetComponent<Camera>().enabled = false;
			elysCam.GetComponent<AudioListener>().enabled = false;
			elysCam.GetComponent<StretchCam>().enabled = false;
		}
	}

	/// <summary>
	/// Adds the same shake to both player cameras.
	/// </summary>
	public void WorldShake(float amt){
		skelCam.GetComponent<ScreenShake>().shakeScreen(amt);
		ghostCam.GetComponent<ScreenShake>().shakeScreen(amt);
	}
}
