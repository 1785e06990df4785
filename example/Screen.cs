// Example: the host's part of the game; prints what the screen would show.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Prints, after some frames, each object that appeared, vanished, or changed its place, facing or
/// Animator parameters, and what the GUI drew in the last frame.
/// </summary>
public class Screen {
	Dictionary<GameObject, (string place, string facing, Dictionary<string, object> parameters)> seen =
		new Dictionary<GameObject, (string, string, Dictionary<string, object>)>();

	public void Print (TextWriter output) {
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "-- frame {0} ({1:0.00} s)", Engine.frameCount, Engine.frameCount * Time.deltaTime));
		Dictionary<GameObject, (string place, string facing, Dictionary<string, object> parameters)> now =
			new Dictionary<GameObject, (string, string, Dictionary<string, object>)>();
		foreach (GameObject o in Engine.Objects) {
			Transform t = o.transform;
			Animator animator = o.GetComponent<Animator>();
			now[o] = (Format(t.localPosition), (t.localScale.x < 0 ? "left" : "right") + (t.localScale.y < 0 ? " upside down" : ""),
				animator == null ? new Dictionary<string, object>() : new Dictionary<string, object>(animator.parameters));
			bool appeared = !seen.TryGetValue(o, out var before);
			IEnumerable<string> changed = now[o].parameters
				.Where(p => appeared || !before.parameters.TryGetValue(p.Key, out object old) || !old.Equals(p.Value))
				.Select(p => p.Key + "=" + string.Format(CultureInfo.InvariantCulture, "{0}", p.Value));
			if (appeared || before.place != now[o].place || before.facing != now[o].facing || changed.Any())
				output.WriteLine(((appeared ? "+ " : "  ") + o.name + " at " + Format(t.position) + " facing " + now[o].facing + " " + string.Join(" ", changed)).TrimEnd());
		}
		foreach (GameObject gone in seen.Keys.Where(o => !now.ContainsKey(o)))
			output.WriteLine("- " + gone.name + " gone");
		seen = now;
		foreach (string drawn in GUI.Drawn)
			output.WriteLine("GUI " + drawn);
	}

	static string Format (Vector3 v) {
		return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", v.x, v.y);
	}
}
