using UnityEngine;

/// <summary>
/// What the tests do beside pressing keys: put an object somewhere, and hit a target from one side.
/// </summary>
public static class Act {
	public static Transform Put (string name, float x, float y = -2f) {
		Transform t = GameObject.Find(name).transform;
		t.position = new Vector3(x, y, 0f);
		return t;
	}

	/// <summary>
	/// Puts the player beside the target (side below zero: on its left), turns it to face the target
	/// and presses K until the hit has landed.
	/// </summary>
	public static void Hit (Transform target, float side = -1f) {
		Put("Player", target.position.x + 1.5f * side);
		Level.Play(1, side < 0 ? KeyCode.RightArrow : KeyCode.LeftArrow);
		Level.Play(6, KeyCode.K);
	}
}
