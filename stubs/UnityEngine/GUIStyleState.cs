// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// The background of a GUI element in one state.
	/// </summary>
	public class GUIStyleState {
		public Texture2D background;
	}
}
