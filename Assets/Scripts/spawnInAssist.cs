using UnityEngine;

public class spawnInAssist : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DoTargetCheck(){
		transform.parent.gameObject.GetComponent<MonsterScript>().DoTargetCheck();
	}

	public void DoTeleport(){
		transform.parent.gameObject.GetComponent<MonsterScript>().DoTeleport();
	}
}
