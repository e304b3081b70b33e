/*
 * Runs the game from the console: loads the scenes with the data folder given as the first
 * argument, or "save" when there is none, then runs one command per input line until input ends. A
 * failing command, such as one with a bad number, prints "error: " and its message, and the loop
 * goes on. touch, send and show act on the object named by the second word; show prints that
 * object and its children, two more spaces per level.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the Main scene, runs frames of 1/30 s and takes typed commands.
/// </summary>
public static class Program {
	static void Main (string[] args) {
		Scenes.Load (args.Length > 0 ? args [0] : "save");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Command (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.Message);
			}
		}
	}

	public static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		GameObject target = words.Length > 1 ? GameObject.Find (words [1]) : null;
		if (words [0] == "wait" && words.Length == 2) {
			// Seconds become whole frames of 1/30 s, rounded: "wait 1.5" gives 45 steps, and "wait
			// 0.01" rounds 0.3 to 0 and steps none.
			for (int i = (int)Math.Round (float.Parse (words [1]) * 30); i > 0; i--) {
				Engine.Step (1f / 30);
			}
		} else if (words [0] != "touch" && words [0] != "show" && (words [0] != "send" || words.Length < 3)) {
			Console.WriteLine ("unknown command: " + line);
		} else if (target == null) {
			Console.WriteLine ("no active object: " + words [1]);
		} else if (words [0] == "touch") {
			target.SendMessage ("OnTouch");
		} else if (words [0] == "send") {
			target.SendMessage (words [2], words.Length > 3 ? float.Parse (words [3]) : null);
		} else {
			Show (target, "");
		}
	}

	// name, active, position, TextMesh text, sprite name, colour
	static void Show (GameObject go, string indent) {
		TextMesh text = go.GetComponent<TextMesh> ();
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer> ();
		Console.WriteLine (indent + go.name + (go.activeSelf ? "" : " (inactive)") + " " + go.transform.position
			+ (text != null ? " text=\"" + text.text.Replace ("\n", "\\n") + "\"" : "")
			+ (sprite != null ? " sprite=" + (sprite.sprite != null ? sprite.sprite.name : "none") + " " + sprite.color : ""));
		foreach (Transform child in go.transform) {
			Show (child.gameObject, indent + "  ");
		}
	}
}
