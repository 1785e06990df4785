/*
 * Each frame, reads the three acquired flags from the player's MovePlayer, and once all are true,
 * makes the ladder's Rigidbody2D non-kinematic so physics moves it.
 */
using UnityEngine;

public class VikingHallLadder : MonoBehaviour {
	private GameObject player;
	private bool dropped = false;


	// Use this for initialization
	void Start () {
		// Looked up by name once, so Update needs an object named Player with a MovePlayer
		// component.
		player = GameObject.Find("Player");
	}
	
	// Update is called once per frame
	void Update () {
		if(!dropped)
		{
			bool fish = player.GetComponent<MovePlayer>().aquiredFish;
			bool monster = player.GetComponent<MovePlayer>().aquiredMonster;
			bool world = player.GetComponent<MovePlayer>().aquiredWorld;

			if(fish && monster && world)
			{
				GetComponent<Rigidbody2D>().isKinematic = false;
				this.enabled = true;
			}
		}
	}
}
