// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// What OnCollisionEnter2D is told: the other side's collider and object.
	/// </summary>
	public class Collision2D {
		public Collider2D collider { get; internal set; }

		public GameObject gameObject {
			get { return collider.gameObject; }
		}
	}
}
