/*
 * Plays a six-bubble conversation when the player enters this trigger. The player is frozen, each
 * bubble shows for three seconds in one shared spot, and then the player is released. The first
 * visit starts it automatically, later visits need R held on entry, and a running conversation
 * cannot be restarted.
 */
using UnityEngine;
using System.Collections;

public class Viking1 : MonoBehaviour {
	private bool spokeToPlayerAtLeastOnce;
	private bool speaking;
	public int numberOfSpeakingFrames;
	public int numberOfFramesSpoken;
	private Transform[] speechBubbles;
	private Vector2 speechBubblePosition;
	private float bubbleHideDistance = 1000f;

	// Use this for initialization
	void Start () {
		numberOfSpeakingFrames = 6;
		speechBubbles = new Transform[numberOfSpeakingFrames];
		speechBubbles[0] = transform.Find("viking1_speech_bubble1");
		speechBubbles[1] = transform.Find("viking1_speech_bubble2");
		speechBubbles[2] = transform.Find("viking1_speech_bubble3");
		speechBubbles[3] = transform.Find("viking1_speech_bubble4");
		speechBubbles[4] = transform.Find("viking1_speech_bubble5");
		speechBubbles[5] = transform.Find("viking1_speech_bubble6");
		// Every bubble is shown at the first bubble's starting spot, and hiding lifts it 1000
		// units above that spot.
		speechBubblePosition = speechBubbles [0].position;
		for (int i = 0; i < numberOfSpeakingFrames; i++) {
			HideSpeechBubble(speechBubbles[i]);
		}

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Player" && !speaking) {
			// Input.GetKey is read only at the moment of entry, so R must already be held when the
			// player walks in.
			if (!spokeToPlayerAtLeastOnce || Input.GetKey (KeyCode.R)) {
				// Resetting here makes a replay start from the first bubble.
				numberOfFramesSpoken = 0;
				StartCoroutine (SpeakToPlayer ());
			}
		}
	}

	IEnumerator SpeakToPlayer () {
		speaking = true;
		GameObject.Find ("Player").GetComponent<MovePlayer> ().PauseForConversation ();
		spokeToPlayerAtLeastOnce = true;
		// Six bubbles at 3 s each keep the player paused for 18 s.
		while (numberOfFramesSpoken < numberOfSpeakingFrames) {
			RevealSpeechBubble (speechBubbles[numberOfFramesSpoken]);
			yield return new WaitForSeconds(3f);
			HideSpeechBubble (speechBubbles[numberOfFramesSpoken]);
			numberOfFramesSpoken++;
		}
		speaking = false;
		GameObject.Find ("Player").GetComponent<MovePlayer> ().ResumeAfterConversation ();
	}

	private void RevealSpeechBubble (Transform speechBubble) {
		speechBubble.position = speechBubblePosition;
	}

	private void HideSpeechBubble (Transform speechBubble) {
		speechBubble.position = speechBubblePosition + new Vector2 (0, bubbleHideDistance);
	}



}
