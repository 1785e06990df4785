/*
 * Kills any enemy the axe touches with a 1000-point hit. Once the princess has stopped charging
 * right, a struck carving rock is lifted away and the world object is let fall as a solid body.
 */
using UnityEngine;

public class Axe : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnTriggerEnter2D (Collider2D col) {

		if (col.tag == "Enemies") {
			col.GetComponent<StatManager>().TakeDamage(1000f);
		}
		else if (col.tag == "CarvingRocks" && !GameObject.Find("princess").GetComponent<Princess>().ragingRight) {
			col.GetComponent<Transform>().position = new Vector2(col.GetComponent<Transform>().position.x, 1000f);
			// Dropping kinematic hands the world to physics, and Princess.Update watches this
			// collider's trigger flag to end her rage.
			GameObject.Find("world").GetComponent<Rigidbody2D>().isKinematic = false;
			GameObject.Find("world").GetComponent<CircleCollider2D>().isTrigger = false;
		}
	}
}
