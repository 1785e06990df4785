// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System;

namespace UnityEngine {
	/// <summary>
	/// Float maths.
	/// </summary>
	public static class Mathf {
		public static float Abs (float f) {
			return Math.Abs(f);
		}

		/// <summary>
		/// From a to b by t, with t held between 0 and 1.
		/// </summary>
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float Clamp (float value, float min, float max) {
			return Math.Min(Math.Max(value, min), max);
		}
	}
}
