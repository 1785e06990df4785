// Example: the start of the game. It does the engine's part: builds the level and plays it from typed keys.
using System;
using UnityEngine;

/// <summary>
/// Builds the level, prints the first screen, then reads lines of "frames [KeyCode ...]", holds those
/// keys for that many 0.02 s frames and prints the screen, until the input ends.
/// </summary>
public static class Program {
	public static void Main () {
		Level.Build();
		Screen screen = new Screen();
		Level.Play(1);
		screen.Print(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				continue;
			KeyCode[] keys = new KeyCode[words.Length - 1];
			bool readable = int.TryParse(words[0], out int frames) && frames > 0;
			for (int i = 1; i < words.Length && readable; i++)
				readable = Enum.TryParse(words[i], true, out keys[i - 1]) && Enum.IsDefined(keys[i - 1]);
			if (!readable) {
				Console.WriteLine("cannot read \"" + line + "\": give a frame count, then keys such as RightArrow, Space or K");
				continue;
			}
			Level.Play(frames, keys);
			screen.Print(Console.Out);
		}
	}
}
