// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// A body of mass 1 that the physics step moves, unless it is kinematic.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public bool isKinematic;
		public float gravityScale = 1f;
		public bool freezeRotation;
		internal Vector2 force;

		/// <summary>
		/// Adds to the force that the next physics step applies, as a change of velocity of force × 0.02.
		/// </summary>
		public void AddForce (Vector2 force) {
			this.force += force;
		}
	}
}
