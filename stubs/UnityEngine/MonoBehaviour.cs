// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// A script. The engine calls its Start, FixedUpdate, Update, OnGUI and contact methods by name,
	/// public or not, and runs its coroutines.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal bool started;

		/// <summary>
		/// Runs the routine at once up to its first yield.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume(new Routine { owner = this, body = routine });
		}

		public void StopCoroutine (IEnumerator routine) {
			Engine.routines.RemoveAll(r => r.body == routine);
		}

		internal void Call (string method, params object[] arguments) {
			Type type = GetType();
			if (!methods.TryGetValue((type, method), out MethodInfo info)) {
				info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, method)] = info;
			}
			info?.Invoke(this, info.GetParameters().Length == 0 ? null : arguments);
		}

		internal override Component Copy () {
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			return copy;
		}
	}
}
