// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System.Collections;

namespace UnityEngine {
	/// <summary>
	/// A running coroutine and the game time at which it resumes.
	/// </summary>
	internal class Routine {
		internal MonoBehaviour owner;
		internal IEnumerator body;
		internal double resumeAt;
	}
}
