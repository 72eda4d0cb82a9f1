/*
 * Moves a spider toward a target point by at most runSpeed units per frame while it stays within
 * maxDistFromOrigin of its parent. A player inside its trigger becomes the target. Past the limit
 * the spider stops, and ResumeCrawling sends it halfway back toward its parent.
 */
using UnityEngine;

public class SpiderGhost : MonoBehaviour {

	private Animator anim;

	private Vector3 origin;

	public float maxDistFromOrigin;
	public float curDist;

	public float runSpeed;

	public Vector3 targetPos;

	public bool returning;

	// Use this for initialization
	void Start () {
		anim = GetComponentInChildren<Animator>();
		// The origin is zero in local space, so curDist is the distance from the parent's
		// position.
		origin = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update () {
		curDist = Vector2.Distance(new Vector2(transform.localPosition.x, transform.localPosition.y), new Vector2(origin.x, origin.y));

		Vector3 applied = new Vector3();

		if(!anim.GetBool("stopped")){
			// returning suppresses the range stop, so a spider sent back from beyond the limit can
			// still move inward.
			if((curDist >= maxDistFromOrigin && !returning) || transform.position == targetPos){
				returning = false;
				anim.SetBool("stopped", true);
			}

			Vector2 diffVec = new Vector2(transform.position.x, transform.position.y) - new Vector2(targetPos.x, targetPos.y);

			applied.x = -diffVec.x;
			applied.y = -diffVec.y;

			applied = Vector3.ClampMagnitude(applied, runSpeed);

			transform.position += applied;

		}

		anim.SetFloat("moveDir", applied.x);
	}

	void OnTriggerStay2D(Collider2D other){
		if(other.gameObject.tag == "Player"){
			if(curDist < maxDistFromOrigin){
				returning = false;
				anim.SetBool("stopped", false);
				targetPos = other.gameObject.transform.position;
			}
			else{
				returning = false;
			}
		}
	}

	public void ResumeCrawling(){
		if(curDist >= maxDistFromOrigin){
			anim.SetBool("stopped", false);
			targetPos = (transform.position + transform.parent.position)/2;
			returning = true;
		}
	}
}
