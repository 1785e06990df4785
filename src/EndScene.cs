using UnityEngine;
using System.Collections;

public class EndScene : MonoBehaviour {
	public int numberOfSpeakingFrames;
	public int numberOfFramesSpoken;
	private int numberOfSpeakingCharacters = 4; //characters rendered
	private float bubbleHideDistance = 1000f;
	private Transform[] speechBubbles;
	private Vector2[] speechBubblePositions;
	private int yellowViking = 0;
	private int blueViking = 1;
	private int greenViking = 2;
	private int princess = 3;
	private int[] whoSpeaksEachBubble;
	private bool gameEnded = false;
	private bool thankUser = false;

	// Use this for initialization
	void Start () {
		//speech bubble
		numberOfSpeakingFrames = 12;
		speechBubbles = new Transform[numberOfSpeakingFrames];
		speechBubbles[0] = transform.Find("end_speech_bubble1"); //princess speaking
		speechBubbles[1] = transform.Find("end_speech_bubble2"); //yellow viking speaking
		speechBubbles[2] = transform.Find("end_speech_bubble3"); //blue speaking
		speechBubbles[3] = transform.Find("end_speech_bubble4"); //blue speaking
		speechBubbles[4] = transform.Find("end_speech_bubble5"); //blue speaking
		speechBubbles[5] = transform.Find("end_speech_bubble6"); //green speaking
		speechBubbles[6] = transform.Find("end_speech_bubble7"); //green speaking
		speechBubbles[7] = transform.Find("end_speech_bubble8"); //princess speaking
		speechBubbles[8] = transform.Find("end_speech_bubble9"); //princess speaking
		speechBubbles[9] = transform.Find("end_speech_bubble10"); //princess speaking
		speechBubbles[10] = transform.Find("end_speech_bubble11"); //princess speaking
		speechBubbles[11] = transform.Find("end_speech_bubble12"); //princess speaking



		//find where the bubble should go for each character
		speechBubblePositions = new Vector2[numberOfSpeakingCharacters];
		// Bubble spots are read from the scene before the hide loop moves them, so each speaker's
		// spot must come from one of their own bubbles.
		speechBubblePositions[yellowViking] = speechBubbles[1].position;
		speechBubblePositions[blueViking] = speechBubbles[2].position;
		speechBubblePositions[greenViking] = speechBubbles[5].position;
		speechBubblePositions[princess] = speechBubbles[0].position;


		//find who will speak each bubble frame
		whoSpeaksEachBubble = new int[numberOfSpeakingFrames];
		whoSpeaksEachBubble[0] = princess;
		whoSpeaksEachBubble[1] = yellowViking;
		whoSpeaksEachBubble[2] = blueViking; 
		whoSpeaksEachBubble[3] = blueViking; 
		whoSpeaksEachBubble[4] = blueViking; 
		whoSpeaksEachBubble[5] = greenViking; 
		whoSpeaksEachBubble[6] = greenViking; 
		whoSpeaksEachBubble[7] = princess;
		whoSpeaksEachBubble[8] = princess;
		whoSpeaksEachBubble[9] = princess;
		whoSpeaksEachBubble[10] = princess;
		whoSpeaksEachBubble[11] = princess;

		//hide all speech bubbles

		for(int i = 0; i < numberOfSpeakingFrames; i++)
		{
			// Each bubble is parked above its speaker's spot rather than its own, so every bubble
			// later reveals at that shared spot.
			HideSpeechBubble(speechBubbles[i], whoSpeaksEachBubble[i]);
		}

		//make sure vikings are in the right direction
		Vector3 viking1Scale = GameObject.Find("Viking1_final_scene").transform.localScale;
		// Negating the x scale mirrors the sprite so it faces the other way; this runs once, so a
		// second flip would undo it.
		viking1Scale.x *= -1f;
		GameObject.Find("Viking1_final_scene").transform.localScale = viking1Scale;

		Vector3 viking2Scale = GameObject.Find("Viking2_final_scene").transform.localScale;
		viking2Scale.x *= -1f;
		GameObject.Find("Viking2_final_scene").transform.localScale = viking2Scale;

	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player" && !gameEnded)
		{
			// Setting this before starting the coroutine stops a second entry from starting a
			// parallel conversation over the same bubbles.
			gameEnded = true;
			numberOfFramesSpoken = 0;
			StartCoroutine(SpeakToPlayer());
		}
	}

	void OnGUI()
	{
		if(thankUser)
		{
			// A 2000 by 2000 box covers screens up to that size in pixels.
			DrawQuad(new Rect(0, 0 , 2000, 2000), Color.black);
			GUI.Label(new Rect(20, 20, 500, 500), "To Be Continued..?");
			GUI.Label(new Rect(20, 540, 200, 200), "Thank You For Playing");
		}
	}

	void DrawQuad(Rect position, Color color)
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixel(0,0,color);
		texture.Apply();
		// The box draws with the shared skin's background, so the one-pixel texture makes it a
		// solid colour.
		GUI.skin.box.normal.background = texture;
		GUI.Box(position, GUIContent.none);
		// OnGUI runs several times a frame, so each pass's texture is destroyed once drawn.
		Destroy(texture);
	}

	IEnumerator SpeakToPlayer()
	{
		GameObject.Find("Player").GetComponent<MovePlayer>().PauseForConversation();

		while(numberOfFramesSpoken < numberOfSpeakingFrames)
		{
			RevealSpeechBubble(speechBubbles[numberOfFramesSpoken], whoSpeaksEachBubble[numberOfFramesSpoken]);
			// Each bubble stays up 4.2 seconds, so the twelve bubbles run about 50.4 seconds
			// before the closing screen.
			yield return new WaitForSeconds(4.2f);
			HideSpeechBubble(speechBubbles[numberOfFramesSpoken], whoSpeaksEachBubble[numberOfFramesSpoken]);
			numberOfFramesSpoken++;
		}

		// OnGUI draws the closing screen only once this is set, after the last bubble is hidden.
		thankUser = true;
	}

	void RevealSpeechBubble(Transform speechBubble, int speakingCharacter)
	{
		// A Vector2 spot becomes a position with z 0.
		speechBubble.position = speechBubblePositions[speakingCharacter];
	}

	void HideSpeechBubble(Transform speechBubble, int speakingCharacter)
	{
		
		// A bubble for a speaker whose spot is (3, 2) is parked at (3, 1002), out of view.
		speechBubble.position = speechBubblePositions[speakingCharacter] + new Vector2(0f,bubbleHideDistance);
	}
}
