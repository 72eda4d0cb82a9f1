using UnityEngine;

public class statueAssist : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DoSummoning(){
		transform.parent.gameObject.GetComponent<StatueScript>().SummonMonster();
	}
}
