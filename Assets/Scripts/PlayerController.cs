/*
 * Drives one of two player characters from a pair of input axes chosen by playerNum. Each frame
 * Update turns strong axis input into four pressed flags. It then either pushes the body with
 * continuous forces and walking animations, or, for a rowing character, starts a row animation
 * after which the child rowAssistant calls DoRowImpulse. Death hides and disables the body for a
 * timed delay before respawning, and GoToElysium and Die update the shared WorldScript flags that
 * decide the camera layout.
 */
using UnityEngine;

[SelectionBase]
public class PlayerController : MonoBehaviour {

	public int playerNum;

	public bool walk;

	public bool row;

	private bool leftPressed;
	private bool rightPressed;
	private bool upPressed;
	private bool downPressed;

	string horizInput;
	string vertInput;

	private string currentAnim = "idle";

	public float baseRunSpeed;

	private float runSpeed;

	public bool hasGem;

	private Animator anim;

	private string targetAnim;

	public float deathShake;

	public GameObject myCam;

	public bool dead;

	public bool frozen;
	
	public float deathCounterLength = 200;
	private float deathCounter;

	private bool rowedLeft;
	private bool rowedRight;
	private bool rowedUp;
	private bool rowedDown;
	
	// Use this for initialization
	void Start () {
		if(playerNum == 0){
			horizInput = "p1Horiz";
			vertInput = "p1Vert";
		}
		else if(playerNum == 1){
			horizInput = "p2Horiz";
			vertInput = "p2Vert";
		}
		else{
			Debug.LogError("nooooo");
		}

		anim = GetComponentInChildren<Animator>();

	}
	
	// Update is called once per frame
	void Update () {
		targetAnim = "idle";
		runSpeed = baseRunSpeed;

		if(dead){
			deathCounter -= Time.deltaTime;
			if(deathCounter <= 0){
				UnDie();
			}
		}
		else if(!frozen){
			leftPressed = false;
			rightPressed = false;
			upPressed = false;
			downPressed = false;
			// An axis only counts as pressed beyond ±0.9, so a light tilt of the stick does
			// nothing.
			if(Input.GetAxis(horizInput) < -.9){
				leftPressed = true;
			}
			if(Input.GetAxis(horizInput) > .9){
				rightPressed = true;
			}
			if(Input.GetAxis(vertInput) < -.9){
				downPressed = true;
			}
			if(Input.GetAxis(vertInput) > .9){
				upPressed = true;
			}

			// A walking character calls DoWalk even with no input, so targetAnim stays "idle" and
			// the animation is switched back to idle.
			if(walk || leftPressed || rightPressed || upPressed || downPressed){
				if(walk){
					DoWalk();
				}
				else{
					if(row){
						DoRow();
					}
				}
			}
		}
	}

	void DoWalk(){
		if(leftPressed || rightPressed){
			if(upPressed || downPressed){
				// Diagonal input divides the force on each axis, so a baseRunSpeed of 10 gives
				// about 6.18.
				runSpeed /=  1.619f;
			}
		}

		if (leftPressed & !rightPressed) {
			rigidbody2D.AddForce(Vector3.left * runSpeed);
			targetAnim = "moveLeft";
		}
		else if(rightPressed){
			rigidbody2D.AddForce(Vector3.right * runSpeed);
			targetAnim = "moveRight";
		}

		if(downPressed & !upPressed){
			rigidbody2D.AddForce(Vector3.down * runSpeed);
		}
		else if(upPressed){
			rigidbody2D.AddForce(Vector3.up * runSpeed);
		}
	
		SwitchToAnim(targetAnim);
	}

	public void DoRow(){
		// A new row only starts from the idle state, and the snapshot lets the impulse keep the
		// row's direction if the stick is released before DoRowImpulse runs.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("skel-idle")){
			anim.SetTrigger("row");

			//snapshot button states so dank
			rowedLeft = leftPressed;
			rowedRight = rightPressed;
			rowedUp = upPressed;
			rowedDown = downPressed;
			
		}
	}

	public void DoRowImpulse(){
		Vector3 impulser = new Vector3();
		
		if(leftPressed & !rightPressed){
			impulser += Vector3.left;
		}
		else if(rightPressed){
			impulser += Vector3.right;
		}
		
		if(downPressed & !upPressed){
			impulser += Vector3.down;
		}
		else if(upPressed){
			impulser += Vector3.up;
		}
		// Current input wins, and the snapshot is used only when nothing is held at the moment of
		// the impulse.
		if(impulser.magnitude == 0){
			if (rowedLeft & !rowedRight) {
				impulser += Vector3.left;
			}
			else if(rowedRight){
				impulser += Vector3.right;
			}
			
			if(rowedDown & !rowedUp){
				impulser += Vector3.down;
			}
			else if(rowedUp){
				impulser += Vector3.up;
			}
		}

		Vector3 applied = impulser *= runSpeed;

		// Clamping keeps diagonals at the same strength: (1,1) times 10 has a length of about 14.1
		// and is cut to 10.
		applied = Vector3.ClampMagnitude(applied, runSpeed);

		rigidbody2D.AddForce(applied);
	}

	public void GoToElysium(){
		transform.position = WorldScript.elysiumSpawns[playerNum].transform.position;

		WorldScript.inElys[playerNum] = true;

		GameObject monster = GameObject.Find("badguy");

		if(monster.GetComponent<MonsterScript>().target == gameObject){
			//not very legend of zelda
			monster.GetComponent<MonsterScript>().SwitchTarget();
		}
	}

	public void Die(){
		dead = true;
		myCam.GetComponent<ScreenShake>().shakeScreen(deathShake);
		// Clearing the flag makes WorldScript restore the split cameras if both players were in
		// Elysium.
		WorldScript.inElys[playerNum] = false;
		GetComponentInChildren<SpriteRenderer>().enabled = false;
		collider2D.enabled = false;
		// deathCounter is reduced by Time.deltaTime in Update, so deathCounterLength is measured
		// in seconds.
		deathCounter = deathCounterLength;
	}
	
	public void UnDie(){
		transform.position = WorldScript.spawns[playerNum].transform.position;
		dead = false;
		GetComponentInChildren<SpriteRenderer>().enabled = true;
		collider2D.enabled = true;
	}

	void FixedUpdate(){

		ZSetter.SetZ(gameObject);
	}

	/// <summary>
	/// Clears the previous Animator bool before setting the new one, so only one of these bools
	/// stays true.
	/// </summary>
	public void SwitchToAnim(string animChoice){
		anim.SetBool(currentAnim, false);
		currentAnim = animChoice;
		anim.SetBool(animChoice, true);
	}
}
