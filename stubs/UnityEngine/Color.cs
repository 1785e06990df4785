// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System.Globalization;

namespace UnityEngine {
	/// <summary>
	/// A colour with red, green, blue and alpha from 0 to 1.
	/// </summary>
	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		internal Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red {
			get { return new Color(1f, 0f, 0f, 1f); }
		}

		public static Color green {
			get { return new Color(0f, 1f, 0f, 1f); }
		}

		public static Color black {
			get { return new Color(0f, 0f, 0f, 1f); }
		}

		public override string ToString () {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a);
		}
	}
}
