/*
 * Swims a body back and forth horizontally with a constant force. It reverses whenever its x
 * velocity drops below turnBelowSpeed while it is not moving in the current direction.
 */
using UnityEngine;

public class SpiderSkel : MonoBehaviour {

	public float swimForce;
	public bool swimRight;
	public bool swimLeft;

	private float curDir;

	public Animator spiderAnimator;

	public float turnBelowSpeed;

	// Use this for initialization
	void Start () {
		if(swimRight){
			// curDir becomes 1 or -1, or 0 when both or neither flag is set, and 0 applies no
			// force.
			curDir ++;
		}
		if(swimLeft){
			curDir --;
		}

		rigidbody2D.AddForce(Vector3.right * swimForce * curDir, ForceMode2D.Impulse);

	}
	
	// Update is called once per frame
	void Update () {

		Vector2 velocity = rigidbody2D.velocity;

		if(Mathf.Abs(velocity.x) < turnBelowSpeed && velocity.x * curDir <= 0){
			curDir *= -1;
		}

		rigidbody2D.AddForce(Vector3.right * swimForce * curDir);

		spiderAnimator.SetFloat("moveDir", rigidbody2D.velocity.x);

	}

	void FixedUpdate(){

		ZSetter.SetZ(gameObject);
	}
}
