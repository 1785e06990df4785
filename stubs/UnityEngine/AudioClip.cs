// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// A sound; nothing is played.
	/// </summary>
	public class AudioClip : Object {
	}
}
