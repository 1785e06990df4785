// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// Holds the sprite an object shows; nothing is drawn.
	/// </summary>
	public class SpriteRenderer : Component {
		public Sprite sprite;
	}
}
