using UnityEngine;

/// <summary>
/// Collectible that becomes solid after the carving rocks break.
/// </summary>
public class World : MonoBehaviour {
	private Vector2 startPosition;
	// Use this for initialization
	void Start () {
		startPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnCollisionEnter2D (Collision2D col) {
		if (col.collider.tag == "Player") {
			col.gameObject.GetComponent<MovePlayer>().AquireWorld();
			GetComponent<Rigidbody2D>().isKinematic = true;
			// Collected on player contact; moved 1000 units above its start and frozen.
			transform.position = startPosition + new Vector2 (0, 1000);
		}
	}
}
