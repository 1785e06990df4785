// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// Every frame is a fixed 0.02 s.
	/// </summary>
	public static class Time {
		public static float deltaTime {
			get { return 0.02f; }
		}
	}
}
