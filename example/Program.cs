// The start: loads the scene and reads commands from standard input, one a line: a key held down
// (Y, A, D, T or R), "-" for none, or "touch X" for a touch at screen x, each optionally followed by
// a number of frames (1 when missing). After each line it prints the status.
using System;
using UnityEngine;

public static class Program {

	public static void Main () {
		Scene.Load();
		Console.WriteLine(Scene.Status());
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0)
				continue;
			bool touch = words[0] == "touch", none = touch || words[0] == "-";
			int next = touch ? 2 : 1, frames = 1;
			float x = 0;
			KeyCode key = KeyCode.Y;
			if(!((!touch || (words.Length > 1 && float.TryParse(words[1], out x)))
				&& (none || Enum.TryParse(words[0], true, out key))
				&& (words.Length <= next || int.TryParse(words[next], out frames))))
			{
				Console.WriteLine("commands: Y, A, D, T, R, - or touch X, each with a number of frames");
				continue;
			}
			Input.touches = touch ? new[] { new Touch { position = new Vector2(x, 0) } } : new Touch[0];
			Scene.Run(frames, none ? new KeyCode[0] : new[] { key });
			Console.WriteLine(Scene.Status());
		}
	}
}
