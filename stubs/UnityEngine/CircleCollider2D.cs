// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// A circle of the given radius, in world units.
	/// </summary>
	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}
}
