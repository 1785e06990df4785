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
	/// Keeps the player beside the target (side below zero: on its left), facing it, and presses K
	/// once, until the hit has landed.
	/// </summary>
	public static void Hit (Transform target, float side = -1f) {
		KeyCode toward = side < 0 ? KeyCode.RightArrow : KeyCode.LeftArrow;
		for (int frame = 0; frame < 6; frame++) {
			Put("Player", target.position.x + 1.5f * side);
			Level.Play(1, frame == 0 ? new[] { KeyCode.K, toward } : new[] { toward });
		}
	}
}
