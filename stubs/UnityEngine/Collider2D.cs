// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// A shape centred on its object. A trigger reports contacts but does not block.
	/// </summary>
	public class Collider2D : Component {
		static int made;
		public bool isTrigger;
		internal int id = ++made;

		internal Vector2 Center {
			get { return transform.position; }
		}

		internal override Component Copy () {
			Collider2D copy = (Collider2D)base.Copy();
			copy.id = ++made;
			return copy;
		}
	}
}
