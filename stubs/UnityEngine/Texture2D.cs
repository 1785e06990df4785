// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// A grid of pixels.
	/// </summary>
	public class Texture2D : Object {
		int width;
		internal Color[] pixels;
		internal static HashSet<Texture2D> live = new HashSet<Texture2D>();

		/// <summary>
		/// How many textures are made and not yet destroyed: what the graphics card would hold.
		/// </summary>
		public static int Live {
			get { return live.Count; }
		}

		public Texture2D (int width, int height) {
			this.width = width;
			pixels = new Color[width * height];
			live.Add(this);
		}

		public void SetPixel (int x, int y, Color color) {
			pixels[y * width + x] = color;
		}

		/// <summary>
		/// Would send the pixels to the graphics card; there is none here.
		/// </summary>
		public void Apply () {
		}
	}
}
