using System;
using UnityEngine;

/// <summary>
/// Starts the game from its splash scene and reads the player's commands from standard input.
/// </summary>
public static class Program {

	public static void Main(){
		scenes.register ();
		Application.LoadLevel ("splash");
		Engine.Frame ();
		scenes.show ();
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			scenes.command (line);
		}
	}
}
