// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// A keyboard that the host's part holds keys down on.
	/// </summary>
	public static class Input {
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();

		/// <summary>
		/// Holds these keys, and only these, from the next frame on; each hold presses its keys anew.
		/// </summary>
		public static void Hold (params KeyCode[] keys) {
			held = new HashSet<KeyCode>(keys);
			pressed = new HashSet<KeyCode>(keys);
		}

		internal static void EndFrame () {
			pressed.Clear();
		}

		public static bool GetKey (KeyCode key) {
			return held.Contains(key);
		}

		/// <summary>
		/// True only on the first frame that the key is held.
		/// </summary>
		public static bool GetKeyDown (KeyCode key) {
			return pressed.Contains(key);
		}

		public static float GetAxis (string axisName) {
			if (axisName == "Horizontal")
				return Axis(KeyCode.RightArrow, KeyCode.LeftArrow);
			if (axisName == "Vertical")
				return Axis(KeyCode.UpArrow, KeyCode.DownArrow);
			return 0f;
		}

		static float Axis (KeyCode positive, KeyCode negative) {
			return (GetKey(positive) ? 1f : 0f) - (GetKey(negative) ? 1f : 0f);
		}
	}
}
