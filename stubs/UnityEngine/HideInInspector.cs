// Stand-in of the game engine for this project: written from the callers in src/, not the engine's code.
using System;

namespace UnityEngine {
	/// <summary>
	/// Marks a field that the editor would not show; it does nothing here.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute {
	}
}
