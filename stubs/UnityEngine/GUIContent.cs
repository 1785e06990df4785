// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// What a GUI element shows inside it.
	/// </summary>
	public class GUIContent {
		public static GUIContent none = new GUIContent();
	}
}
