/*
 * Turns the rope into a one-hit target. Its StatManager gets 0.01 health, and the first death
 * frees the princess once and drops the rope 1000 units out of view.
 */
using UnityEngine;

public class Rope : MonoBehaviour {
	private StatManager statManager;
	private bool setFree;
	private float health = .01f;

	// Use this for initialization
	void Start () {
		statManager = GetComponent<StatManager>();
		statManager.setHealth (health);
		statManager.flipOnDeath = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (!statManager.isAlive && !setFree) {
			GameObject.Find("princess").GetComponent<Princess>().FreeFromCaptivity();
			setFree = true;
			this.transform.Translate (new Vector3(0, -1000, 0));
		}
	}
}
