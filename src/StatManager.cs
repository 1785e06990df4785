/*
 * Tracks health for enemies and other breakable objects. The hit that takes health to zero or
 * below marks the object dead and, unless disabled, flips it upside down. A dead body is then
 * stopped from falling below minYDistance.
 */
using UnityEngine;

public class StatManager : MonoBehaviour {
	public float health = 25f;
	public bool isAlive = true;
	public bool flipOnDeath = true;
	public float minYDistance = -100f;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if ((!isAlive) && transform.position.y < minYDistance) {
			GetComponent<Rigidbody2D>().velocity = Vector2.zero;
			transform.position = new Vector2(transform.position.x, minYDistance);
		}
	}

	public bool TakeDamage (float damage) {
		health -= damage;
		// The isAlive check makes Die run only once, while later hits still lower health.
		if (health <= 0 && isAlive) {
			Die ();
			// Returns false only for the killing hit, and true otherwise, including hits on
			// something already dead.
			return false;
		}
		return true;
	}
	
	void Die () {
		isAlive = false;
		if (flipOnDeath) {
			Vector3 theScale = transform.localScale;
			theScale.y *= -1;
			transform.localScale = theScale;
		}
	}
	
	
	public void OnCollisionEnter2D (Collision2D col) {
		if (col.collider.tag == "Spikes") {
			// Dealing exactly the remaining health takes it to zero, which kills it.
			TakeDamage(health);
			GetComponent<Rigidbody2D>().velocity = new Vector2(0f,0f);
		}
	}

	public void setHealth (float life) {
		health = life;
		if (health > 0)
			isAlive = true;

	}
}
