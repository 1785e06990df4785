// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Base of all that the scene holds. A missing or destroyed object tests false.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) {
			return o is not null && !o.destroyed;
		}

		/// <summary>
		/// Clones a GameObject with its children and components; references to the original's own
		/// parts point at the clone's. The clone starts on the next frame.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
			GameObject clone = ((GameObject)original).Clone(copies);
			clone.name = original.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.localAngle = rotation.angle;
			foreach (Object copy in copies.Values) {
				for (System.Type type = copy.GetType(); type != typeof(Object); type = type.BaseType) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (field.GetValue(copy) is Object part && copies.TryGetValue(part, out Object own))
							field.SetValue(copy, own);
					}
				}
			}
			return clone;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			Engine.destroyQueue.Add(obj);
		}
	}
}
