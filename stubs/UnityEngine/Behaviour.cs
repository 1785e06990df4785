// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// A component that can be switched off; a disabled behaviour gets no Start, FixedUpdate, Update or OnGUI.
	/// </summary>
	public class Behaviour : Component {
		public bool enabled = true;
	}
}
