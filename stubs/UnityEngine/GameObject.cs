// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// An object of the scene: a name, a tag, a layer, a transform and components.
	/// </summary>
	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal List<Component> components = new List<Component>();

		/// <summary>
		/// Creates the object in the scene (the host's part builds the level this way).
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public Transform transform {
			get { return (Transform)components[0]; }
		}

		public T AddComponent<T> () where T : Component {
			T component = (T)Activator.CreateInstance(typeof(T), true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components)
				if (component is T found)
					return found;
			return default(T);
		}

		public T[] GetComponents<T> () {
			List<T> found = new List<T>();
			foreach (Component component in components)
				if (component is T one)
					found.Add(one);
			return found.ToArray();
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find(o => o.tag == tag);
		}

		internal GameObject Clone (Dictionary<Object, Object> copies) {
			GameObject clone = new GameObject(name) { tag = tag, layer = layer };
			copies[this] = clone;
			copies[transform] = clone.transform;
			clone.transform.localPosition = transform.localPosition;
			clone.transform.localScale = transform.localScale;
			clone.transform.localAngle = transform.localAngle;
			foreach (Component component in components) {
				if (component is Transform)
					continue;
				Component copy = component.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
				copies[component] = copy;
			}
			foreach (Transform child in transform.children.ToArray()) {
				GameObject childClone = child.gameObject.Clone(copies);
				Vector3 local = childClone.transform.localPosition;
				childClone.transform.SetParent(clone.transform);
				childClone.transform.localPosition = local;
			}
			return clone;
		}
	}
}
