// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// Random numbers.
	/// </summary>
	public static class Random {
		static System.Random source = new System.Random();

		/// <summary>
		/// A number from 0 to 1.
		/// </summary>
		public static float value {
			get { return (float)source.NextDouble(); }
		}
	}
}
