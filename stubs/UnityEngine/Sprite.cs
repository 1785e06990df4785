// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// A picture, held as its texture.
	/// </summary>
	public class Sprite : Object {
		public Texture2D texture;
	}
}
