using UnityEngine;

/// <summary>
/// Checkpoint: touching it makes this the player's respawn target.
/// </summary>
public class RespawnPoint : MonoBehaviour {
	public int respawnPointNumber;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnTriggerEnter2D (Collider2D col) {
		if (col.tag == "Player") {
			// The last point touched wins, even one touched earlier, so checkpoints can be set
			// backwards.
			col.GetComponent<MovePlayer>().SetRespawnPointNumber(respawnPointNumber);
		}
	}
}
