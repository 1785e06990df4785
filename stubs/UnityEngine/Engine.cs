// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// The host's handle on the stand-in: the scene's objects and the frame loop. Each frame runs Start
	/// (once), FixedUpdate, the physics step with its contacts, Update, the coroutines whose wait is over,
	/// OnGUI and then the pending Destroys.
	/// </summary>
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Object> destroyQueue = new List<Object>();
		public static int frameCount;

		internal static double Now {
			get { return frameCount * (double)Time.deltaTime; }
		}

		/// <summary>
		/// The objects now in the scene, children included, in the order they were made.
		/// </summary>
		public static IReadOnlyList<GameObject> Objects {
			get { return objects; }
		}

		/// <summary>
		/// Empties the scene, the prefabs, the textures, the keys and the clock, for a new level.
		/// </summary>
		public static void Clear () {
			objects.Clear();
			routines.Clear();
			destroyQueue.Clear();
			Resources.prefabs.Clear();
			Physics2D.touching.Clear();
			Input.Hold();
			GUI.drawn.Clear();
			Texture2D.live.Clear();
			frameCount = 0;
		}

		/// <summary>
		/// Plays one frame of Time.deltaTime.
		/// </summary>
		public static void Step () {
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.enabled) {
					b.started = true;
					b.Call("Start");
				}
			Send("FixedUpdate");
			Physics2D.Step();
			Send("Update");
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.resumeAt <= Now + 1e-6)
					Resume(r);
			GUI.drawn.Clear();
			Send("OnGUI");
			foreach (Object o in destroyQueue.ToArray())
				Remove(o);
			destroyQueue.Clear();
			Input.EndFrame();
			frameCount++;
		}

		internal static void Resume (Routine r) {
			if (r.body.MoveNext()) {
				double wait = r.body.Current is WaitForSeconds w ? w.seconds : Time.deltaTime / 2.0;
				r.resumeAt = Now + wait;
				if (!routines.Contains(r))
					routines.Add(r);
			}
			else
				routines.Remove(r);
		}

		/// <summary>
		/// Takes an object, with its children, out of the scene; a component is taken off its object.
		/// </summary>
		internal static void Remove (Object o) {
			o.destroyed = true;
			if (o is Component c) {
				c.gameObject.components.Remove(c);
				routines.RemoveAll(r => r.owner == c);
			}
			else if (o is GameObject g) {
				foreach (Transform child in g.transform.children.ToArray())
					Remove(child.gameObject);
				g.transform.SetParent(null);
				foreach (Component part in g.components) {
					part.destroyed = true;
					routines.RemoveAll(r => r.owner == part);
				}
				objects.Remove(g);
			}
			else if (o is Texture2D texture)
				Texture2D.live.Remove(texture);
		}

		/// <summary>
		/// Takes an object and its children out of the scene without destroying them (for a prefab).
		/// </summary>
		internal static void Unlist (GameObject g) {
			objects.Remove(g);
			foreach (Transform child in g.transform.children)
				Unlist(child.gameObject);
		}

		internal static List<T> All<T> () {
			List<T> found = new List<T>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is T one)
						found.Add(one);
			return found;
		}

		static List<MonoBehaviour> Behaviours () {
			return All<MonoBehaviour>();
		}

		static void Send (string method) {
			foreach (MonoBehaviour b in Behaviours())
				if (b.started && b.enabled)
					b.Call(method);
		}
	}
}
