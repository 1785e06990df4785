// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System.Globalization;

namespace UnityEngine {
	/// <summary>
	/// A screen rectangle in pixels.
	/// </summary>
	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height);
		}
	}
}
