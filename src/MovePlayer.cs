using UnityEngine;
using System.Collections;

/// <summary>
/// Player controller: reads input each frame for running, jumping, climbing and attacking, and
/// handles damage, death and respawn.
/// </summary>
public class MovePlayer : MonoBehaviour {
	public float moveForce = 365f;			// Amount of force added to move the player left and right.
	public float maxSpeed = 10f;			// The fastest the player can travel in the x axis.
	public float jumpForce = 500f;			// Amount of force added when the player jumps.
	public float climbSpeed = 10f;
	public AudioClip[] jumpClips;			// Array of clips for when the player jumps.

	public float attackDamage = 20f;
	public Vector2 attackForce;
	public Vector2 damageForce;
	[HideInInspector] public bool facingRight;			// For determining which way the player is currently facing.
	
	private Transform groundCheck;			// A position marking where to check if the player is grounded.
	private Transform attackRegion;
	private const float defaultGravityScale = 1f;
	public bool grounded;				// Whether or not the player is grounded.
	private float groundRadius = 0.2f;		// Radius of the overlap circle to determine if grounded
	private float attackRadius = 1f;
	public LayerMask whatIsGround;	// A mask determining what is ground to the character
	public LayerMask ladders;
	public LayerMask enemies;
	private Animator anim;					// Reference to the player's animator component.

	public bool beingSpokenTo;
	
	public bool isClimbing;
	public bool isAttacking;
	public float maxHealth = 100f;
	public float health = 100f;
	public bool isAlive = true;
	public float enemyCollisionDamage = 5f;
	public float trapCollisionDamage = 150f;
	public Vector2 startPosition = new Vector2 (-14f, -2f);
	
	public bool aquiredFish;
	public bool aquiredWorld;
	public bool aquiredMonster;
	
	public int respawnPointNumber;


	void Start() {
		anim = GetComponent<Animator>();
		attackForce = new Vector2(300f, 200f);
		damageForce = new Vector2(700f, 200f);
		groundCheck = transform.Find("groundCheck");
		attackRegion = transform.Find("attackRegion");
		// Flips once at start, so facingRight becomes true and the sprite scale x is negated; the
		// facing test in Update relies on this starting state.
		Flip ();
	}

	public void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Ladder")
 			isClimbing = true;
	}

	
	public void OnTriggerExit2D (Collider2D col) {
		if (col.tag == "Ladder") {
			isClimbing = false;
			// Climb sets gravity to zero every frame on a ladder, so leaving the ladder must
			// restore it or the player would float.
			GetComponent<Rigidbody2D> ().gravityScale = defaultGravityScale;
		}
	}
	
	public void OnCollisionEnter2D (Collision2D col) {
	
		// Only living enemies hurt on contact; a dead body flipped by StatManager can be touched
		// freely.
		if (col.gameObject.tag == "Enemies" && col.gameObject.GetComponent<StatManager>().isAlive) {
			TakeDamage (enemyCollisionDamage);
			// The push direction follows the enemy's x velocity: negative pushes the player left,
			// zero or positive pushes right.
			PushBack(col.gameObject.GetComponent<Rigidbody2D>().velocity.x);
			GetComponent<Rigidbody2D>().AddForce(col.gameObject.GetComponent<Rigidbody2D>().velocity);
			GetComponent<Rigidbody2D>().velocity = col.gameObject.GetComponent<Rigidbody2D>().velocity;
		}
		else if (col.collider.tag == "Spikes") {
			// 150 is more than the full 100 health, so one spike hit always kills from full
			// health.
			TakeDamage (trapCollisionDamage);
			GetComponent<Rigidbody2D>().velocity = new Vector2(0f,0f);
		}
	}



	void Update() {
		if (isAlive && !beingSpokenTo) {

			//player movement
			float move = health > 0 ? Input.GetAxis ("Horizontal") : 0f;
			// Horizontal speed is set directly rather than by force, so moveForce has no effect
			// here; y velocity is kept so jumps and falls carry on. A dead player reads no input,
			// so this holds it still against knock-backs until it respawns.
			GetComponent<Rigidbody2D>().velocity = new Vector2 (move*maxSpeed, GetComponent<Rigidbody2D>().velocity.y);
			anim.SetFloat ("xSpeed", Mathf.Abs (move));
			
			// The test is true when input points the opposite way from facingRight, which matches
			// the inverted meaning set up by the flip in Start.
			if ((move > 0 && facingRight == true) || (move < 0 && facingRight == false)) {
				if (health > 0)
					Flip ();
			}
			if (grounded && Input.GetKeyDown (KeyCode.Space) && health > 0)
					Jump();
			if (Input.GetKeyDown(KeyCode.K) && health > 0) {
				StartCoroutine (Attack());
			}
			if (isClimbing && health > 0) {
				Climb ();
			}
		}
		else if (!isAlive) {
			isAlive = true;
			StartCoroutine (Respawn());
		}
	}

	void FixedUpdate() {
		//set up the player animation
		grounded = Physics2D.OverlapCircle (groundCheck.position, groundRadius, whatIsGround);
		anim.SetBool ("Grounded", grounded);
	}

	
	void Flip () {
		// Switch the way the player is labelled as facing.
		facingRight = !facingRight;
		
		// Multiply the player's x local scale by -1.
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	void Jump() {
		anim.SetBool ("Grounded", false);
		GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, jumpForce));
		// Cleared at once so a second Space press before the next FixedUpdate cannot jump again.
		grounded = false;
	}

	void Climb() {
		GetComponent<Rigidbody2D> ().gravityScale = 0f;
		float climbStep = Input.GetAxis ("Vertical");
		if (climbStep > 0) {
			transform.Translate(0, 1 * Time.deltaTime *climbSpeed, 0);
		}
		else if (climbStep < 0) {
			transform.Translate(0, -1 * Time.deltaTime * climbSpeed, 0);
		}
		else GetComponent<Rigidbody2D>().velocity = new Vector2(GetComponent<Rigidbody2D>().velocity.x, 0);
	}
	
	/// <summary>
	/// Health may go below zero; only the hit that takes it to zero or below starts Die.
	/// </summary>
	void TakeDamage (float damage) {
		health -= damage;
		if (health <= 0 && health + damage > 0) {
			StartCoroutine(Die ());
		}
	}
	
	void PushBack (float pushVelocity) {
		if (pushVelocity < 0)
			GetComponent<Rigidbody2D>().AddForce(new Vector2(-damageForce.x, damageForce.y));
		else
			GetComponent<Rigidbody2D>().AddForce(damageForce);
	}
	
	IEnumerator Die () {
		float DeathAnimationTime = 0.1f;
		anim.SetBool ("Dead", true);
		isAlive = false;
		
		// The wait does nothing after it; death is marked before the wait.
		yield return new WaitForSeconds(DeathAnimationTime);
	}
	
	IEnumerator Respawn () {
		isAlive = true;
		yield return new WaitForSeconds(2.4f);

		anim.SetBool ("Dead", false);
		health = maxHealth;
		// Needs a scene object named "RespawnPoint" followed by the current number, for example
		// RespawnPoint3; with none, Find returns null and this line throws.
		transform.position = GameObject.Find ("RespawnPoint" + respawnPointNumber).transform.position;
	}
	
	IEnumerator Attack () {
		isAttacking = true;
		anim.SetBool ("Attacking", true);
		// The hit lands 0.1 s after the attack animation starts; only the first enemy collider
		// found in the circle takes damage.
		yield return new WaitForSeconds(.1f);
		Collider2D col = Physics2D.OverlapCircle(attackRegion.position, attackRadius, enemies);
		if (col) {
			col.gameObject.GetComponent<StatManager>().TakeDamage(attackDamage);
			// The knockback sign is the reverse of facingRight because of the inverted facing
			// flag.
			if (!facingRight)
				col.GetComponent<Rigidbody2D> ().AddForce(attackForce);
			else
				col.GetComponent<Rigidbody2D> ().AddForce(new Vector2(-attackForce.x, attackForce.y));
		}
		anim.SetBool ("Attacking", false);
		isAttacking = false;
	}
	
	public void AquireFish () {
		aquiredFish = true;
	}
	
	public void AquireWorld () {
		aquiredWorld = true;
	}
	
	public void AquireMonster () {
		aquiredMonster = true;
	}

	public void SetRespawnPointNumber (int num) {
		respawnPointNumber = num;
	}

	public void PauseForConversation () {
		beingSpokenTo = true;
		GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		// Velocity was just zeroed, so this always sets xSpeed to 0 and stops the run animation.
		anim.SetFloat ("xSpeed", GetComponent<Rigidbody2D> ().velocity.x);
	}

	public void ResumeAfterConversation () {
		beingSpokenTo = false;
	}
}
