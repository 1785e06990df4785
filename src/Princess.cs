/*
 * Runs the princess from captive to rampage to conversation. While captured, her axe is parked out
 * of view. FreeFromCaptivity, called when the rope dies, waits until she is at rest and then
 * enrages her. Two self-restarting coroutines then swing the axe and drive her right, then left.
 * Her rage ends only when the world collider becomes solid. She then stops, hides the axe and
 * plays her speech bubbles once.
 */
using UnityEngine;
using System.Collections;

public class Princess : MonoBehaviour {
	public float moveSpeed = 7f;
	/// <summary>
	/// captured starts true, and only FreeFromCaptivity clears it.
	/// </summary>
	private bool enraged, captured = true;
	private bool axeSet, axeDown;
	public bool ragingRight;
	private bool rageCoroutineInitiated;
	/// <summary>
	/// The rightward charge turns back at startPosition.x + 20; a start at x = 5 turns her at x =
	/// 25.
	/// </summary>
	private float farthestRight = 20f;
	private Vector2 startPosition;
	private Animator anim;
	private Vector2 axeStartPosition;
	private GameObject axe;
	private GameObject axeRotationPoint;
	private bool facingRight;
	private Vector2 speechBubblePosition;
	private float bubbleHideDistance = 1000f;
	private Transform[] speechBubbles;
	public int numberOfSpeakingFrames;
	public int numberOfFramesSpoken;

	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		anim.SetBool ("Captured", true);
		axe = GameObject.Find ("double-axe");
		axeStartPosition = axe.transform.position; 
		axeRotationPoint = GameObject.Find("axe-rotation-point");
		startPosition = transform.position;
		numberOfSpeakingFrames = 4;
		speechBubbles = new Transform[numberOfSpeakingFrames];
		speechBubbles[0] = transform.Find("princess_speech_bubble1");
		speechBubbles[1] = transform.Find("princess_speech_bubble2");
		speechBubbles[2] = transform.Find("princess_speech_bubble3");
		speechBubbles[3] = transform.Find("princess_speech_bubble4");
		speechBubblePosition = speechBubbles [0].position;
		for (int i = 0; i < numberOfSpeakingFrames; i++) {
			HideSpeechBubble(speechBubbles[i]);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (captured) {
			// Held 1000 units above its start every frame, so the axe is out of play until she is
			// freed.
			axe.transform.position = axeStartPosition + new Vector2 (0, 1000);
		}
		else {
			// axeSet makes the axe return to its start only once rather than pinning it there
			// every frame.
			if (!axeSet) {
				axe.transform.position = axeStartPosition;
				axeSet = true;
			}
			if (enraged && !rageCoroutineInitiated) {
				// Started once; MoveAxe and HuntEnemies each start themselves again while the rage
				// lasts.
				rageCoroutineInitiated = true;
				StartCoroutine(MoveAxe());
				StartCoroutine (HuntEnemies());
			}
		}
		// The rage ends only after she has turned left and the world's collider is no longer a
		// trigger, which Axe does when it strikes a carving rock.
		if ((enraged && !ragingRight) && !GameObject.Find("world").GetComponent<CircleCollider2D>().isTrigger) {
			enraged = false;
			anim.SetBool ("Enraged", false);
			axe.transform.position = axeStartPosition + new Vector2 (0, 1000);
			GetComponent<Rigidbody2D>().isKinematic = true;
			GetComponent<BoxCollider2D>().isTrigger = true;
			// enraged is now false, so this block runs once, and the MoveAxe and HuntEnemies loops
			// end after their current wait.
			StartCoroutine(SpeakToPlayer());
		}
	}

	IEnumerator SpeakToPlayer() {
		// numberOfFramesSpoken is not reset here, so each of the four bubbles shows once for three
		// seconds, 12 s in all.
		while (numberOfFramesSpoken < numberOfSpeakingFrames) {
			RevealSpeechBubble (speechBubbles[numberOfFramesSpoken]);
			yield return new WaitForSeconds(3f);
			HideSpeechBubble (speechBubbles[numberOfFramesSpoken]);
			numberOfFramesSpoken++;
		}
	}

	IEnumerator HuntEnemies() {
		if (ragingRight) {
			// While in range, velocity is reapplied every 0.1 s with y forced to 0.
			if (transform.position.x < startPosition.x + farthestRight) {
				GetComponent<Rigidbody2D> ().velocity = new Vector2(moveSpeed, 0);
			}
			else {
				ragingRight = false;
				Flip ();
			}
		}
		else if (enraged)
			GetComponent<Rigidbody2D> ().velocity = new Vector2(-moveSpeed, 0);
		yield return new WaitForSeconds (.1f);
		if (enraged)
			StartCoroutine(HuntEnemies());
	}

	IEnumerator MoveAxe() {
		// The axe alternates every 0.5 s between a +120° swing about her current position and a
		// −120° swing back.
		axeDown = !axeDown;
		if (axeDown)
			axeRotationPoint.transform.RotateAround(transform.position, new Vector3(0, 0, 1), 120);
		else 
			axeRotationPoint.transform.RotateAround(transform.position, new Vector3(0, 0, 1), -120);
		anim.SetBool ("AxeDown", axeDown);
		yield return new WaitForSeconds (.5f);
		if (enraged)
			StartCoroutine(MoveAxe());
	}

	void Flip () {
		// Switch the way the princess is labelled as facing.
		facingRight = !facingRight;
		
		// Multiply the princess's x local scale by -1.
		Vector3 theScale = transform.localScale;
		theScale.x *= -1;
		transform.localScale = theScale;
	}

	public void FreeFromCaptivity() {
		captured = false;
		GetComponent<Rigidbody2D>().isKinematic = false;
		anim.SetBool ("Captured", false);
		anim.SetBool ("Enraged", true);
		StartCoroutine (GetEnraged ());
	}

	IEnumerator GetEnraged () {
		yield return new WaitForSeconds (.2f);
		// Checks every 0.2 s until her velocity is exactly zero before enraging her.
		if (GetComponent<Rigidbody2D>().velocity == Vector2.zero) {
			enraged = true;
			ragingRight = true;
			// facingRight starts false, so this Flip leaves her facing right for the charge
			// HuntEnemies begins.
			Flip ();
		}
		else {
			StartCoroutine (GetEnraged());
		}
	}

	public bool isCaptured () {
		return captured;
	}
	

	private void RevealSpeechBubble (Transform speechBubble) {
		speechBubble.position = speechBubblePosition;
	}
	

	private void HideSpeechBubble (Transform speechBubble) {
		// A hidden bubble sits 1000 units above the first bubble's spot instead of being disabled,
		// and revealing moves it back.
		speechBubble.position = speechBubblePosition + new Vector2 (0, bubbleHideDistance);
	}



}
