// The start: does the engine's part and no more. It registers the scenes (Scenes.cs), loads Splash
// and reads commands on standard input: wait SECONDS, tap NAME, key escape, look.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {
	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Do(line)) { }
	}

	// The game always starts at Splash.
	public static void Start() {
		Scenes.Register();
		Application.Boot("Splash");
	}

	// Runs one command at 60 frames a second; false once the game has quit.
	public static bool Do(string command) {
		string[] word = command.Trim().Split(' ', 2);
		switch (word[0]) {
			case "wait":
				for (int i = (int)Math.Round(float.Parse(word[1], CultureInfo.InvariantCulture) * 60); i > 0 && !Application.quit; i--) Application.Frame();
				break;
			case "tap":
				GameObject target = GameObject.Find(word[1]);
				if (target == null) {
					Console.WriteLine("nothing named " + word[1] + " is shown");
					break;
				}
				// Every camera is at x = y = 0, so the screen point is the object's world x and y.
				Input.mousePosition = target.transform.position;
				Input.down = Input.held = true;
				Application.Frame();
				Input.down = Input.held = false;
				Input.up = true;
				Application.Frame();
				Input.up = false;
				break;
			case "key":
				Input.escape = word[1] == "escape";
				Application.Frame();
				Input.escape = false;
				break;
			case "look":
				Application.Look();
				break;
			default:
				Console.WriteLine("commands: wait SECONDS, tap NAME, key escape, look");
				break;
		}
		return !Application.quit;
	}
}
