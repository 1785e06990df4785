// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// How a kind of GUI element looks.
	/// </summary>
	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}
}
