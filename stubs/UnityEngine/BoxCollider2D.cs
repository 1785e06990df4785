// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// An upright box of the given size, in world units.
	/// </summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1f, 1f);
	}
}
