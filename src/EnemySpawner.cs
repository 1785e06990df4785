/*
 * Spawns enemies while a player is near and the princess is still captured. Each frame, a scan for
 * the player within a 31-unit circle arms the spawner. While armed, it spawns a knight or an enemy
 * dragon every two seconds. After she is freed it shuts down for good.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawner : MonoBehaviour {
	private bool activated, spawning, disabled;
	public LayerMask playerLayerMask;
	private float detectionRadius = 31f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (!disabled) {
			if (activated) {
				if (!GameObject.Find("princess").GetComponent<Princess>().isCaptured()) {
					activated = false;
					// Nothing in this class clears disabled, so freeing the princess stops this
					// spawner for good.
					disabled = true;
				}
				else if (!spawning){
					StartCoroutine (SpawnEnemies());
				}
			}
			else {
				ScanForPlayer ();
			}
		}
	}

	IEnumerator SpawnEnemies() {
		spawning = true;
		float ran = Random.value;
		// Random.value lies in [0, 1], so about 30% of spawns are knights and the rest are
		// dragons.
		if (ran < 0.3f)
			Instantiate (Resources.Load("KnightPrefab"), transform.position, transform.rotation);			
		else
			Instantiate (Resources.Load("EnemyDragonPrefab"), transform.position, transform.rotation);
		// The spawning flag keeps Update from starting a second coroutine during this wait. The
		// scan afterwards decides whether another spawn follows.
		yield return new WaitForSeconds (2f);
		spawning = false;
		ScanForPlayer ();
	}

	void ScanForPlayer() {
		Collider2D col = Physics2D.OverlapCircle (transform.position, detectionRadius, playerLayerMask); 		if (col) {
			activated = true;
		}
		else {
			activated = false; 
		}
	}
}
