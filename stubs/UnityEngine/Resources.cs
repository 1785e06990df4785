// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Prefabs by name, for Load. The host's part names them with Add.
	/// </summary>
	public static class Resources {
		internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>
		/// Takes the object out of the scene and keeps it as the prefab of that name.
		/// </summary>
		public static void Add (string name, GameObject prefab) {
			Engine.Unlist(prefab);
			prefabs[name] = prefab;
		}

		public static Object Load (string path) {
			return prefabs.TryGetValue(path, out GameObject prefab) ? prefab : null;
		}
	}
}
