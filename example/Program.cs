// The engine's part: registers the scenes that Scenes.cs builds, starts the game at the main menu
// (scene 1) and runs the typed commands read from standard input.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Program {

	public static void Start () {
		Engine.scenes = new Dictionary<int, Action> {
			{ 1, Scenes.MainMenu },
			{ 2, Scenes.Loading },
			{ 3, Scenes.Mission },
			{ 4, Scenes.LevelCompleted },
			{ 5, Scenes.LevelFailed },
		};
		Engine.Start (1);
	}

	static void Main () {
		Start ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Engine.Command (line);
		}
	}
}
