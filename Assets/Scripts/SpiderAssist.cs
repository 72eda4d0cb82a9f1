using UnityEngine;

public class SpiderAssist : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//animation event for dropped spider
	public void ResumeCrawling(){
		transform.parent.GetComponent<SpiderGhost>().ResumeCrawling();
	}
}
