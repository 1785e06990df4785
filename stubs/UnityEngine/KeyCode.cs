// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// The keys that the game reads.
	/// </summary>
	public enum KeyCode {
		Space, K, R, UpArrow, DownArrow, RightArrow, LeftArrow
	}
}
