// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
namespace UnityEngine {
	/// <summary>
	/// A set of layers, one bit a layer.
	/// </summary>
	public struct LayerMask {
		int mask;

		public static implicit operator int (LayerMask layers) {
			return layers.mask;
		}

		public static implicit operator LayerMask (int mask) {
			return new LayerMask { mask = mask };
		}
	}
}
