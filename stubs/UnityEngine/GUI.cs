// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Records what OnGUI draws in a frame, a line a call; nothing is rendered.
	/// </summary>
	public static class GUI {
		public static GUISkin skin = new GUISkin();
		internal static List<string> drawn = new List<string>();

		/// <summary>
		/// What the GUI drew in the last frame.
		/// </summary>
		public static IReadOnlyList<string> Drawn {
			get { return drawn; }
		}

		/// <summary>
		/// Records the box with the colour of the skin's box background.
		/// </summary>
		public static void Box (Rect position, GUIContent content) {
			Texture2D background = skin.box.normal.background;
			drawn.Add("box " + position + " " + (background == null ? "plain" : background.pixels[0].ToString()));
		}

		public static void Label (Rect position, string text) {
			drawn.Add("label " + position + " \"" + text + "\"");
		}

		public static void DrawTexture (Rect position, Texture2D image) {
			drawn.Add("texture " + position + " " + image.name);
		}
	}
}
