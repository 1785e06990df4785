// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// A rotation; in this 2D stand-in, a turn about z in degrees.
	/// </summary>
	public struct Quaternion {
		internal float angle;
	}
}
