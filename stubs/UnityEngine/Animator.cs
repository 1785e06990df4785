// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>
	/// Keeps the parameters that the scripts set; nothing is animated.
	/// </summary>
	public class Animator : Component {
		Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>
		/// The parameters set so far, for the host's screen and the tests.
		/// </summary>
		public IReadOnlyDictionary<string, object> parameters {
			get { return values; }
		}

		public void SetBool (string name, bool value) {
			values[name] = value;
		}

		public void SetFloat (string name, float value) {
			values[name] = value;
		}

		public void SetInteger (string name, int value) {
			values[name] = value;
		}

		internal override Component Copy () {
			Animator copy = (Animator)base.Copy();
			copy.values = new Dictionary<string, object>(values);
			return copy;
		}
	}
}
