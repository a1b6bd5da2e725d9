// The example: starts a level of the game on the stand-in engine and plays it from typed commands (see README).
using System;
using System.Globalization;
using UnityEngine;

static class Program {
	static void Main (string[] args) {
		for (int i = 1; i < args.Length; i++) {
			string[] pair = args[i].Split('=');
			PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
		}
		Host.Load(int.Parse(args[0]));
		Host.Wait(0.5f);
		Host.Show();
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null) {
			string[] words = line.Trim().Split(' ', 2);
			// After a tap or a key, half a second passes, as before the player's next move.
			if (words[0] == "tap" && words.Length == 2)
				Host.Tap(words[1]);
			else if (words[0] == "escape")
				Engine.KeyUp(KeyCode.Escape);
			else if (words[0] != "wait" || words.Length != 2) {
				Console.WriteLine("commands: tap NAME, escape, wait SECONDS");
				continue;
			}
			Host.Wait(words[0] == "wait" ? float.Parse(words[1], CultureInfo.InvariantCulture) : 0.5f);
			Console.WriteLine("> " + line);
			Host.Show();
		}
		if (Engine.HasQuit)
			Console.WriteLine("the application has quit");
	}
}
