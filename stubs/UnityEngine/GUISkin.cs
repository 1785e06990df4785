// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// The GUI's styles; the game sets the box style.
	/// </summary>
	public class GUISkin {
		public GUIStyle box = new GUIStyle();
	}
}
