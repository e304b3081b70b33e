using System;
using System.IO;
using SylaRiaFramework;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// The example's scenes in a reset engine with a fresh save folder, driven by the example's commands.
/// </summary>
public sealed class Game : IDisposable {
	public readonly string dir = Path.Combine (Path.GetTempPath (), "game-" + Guid.NewGuid ());
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter ();

	// save: Memorizer keys and values, read when the game starts
	public Game (params string[] save) {
		Scenes.Load (dir);
		for (int i = 0; i < save.Length; i += 2) {
			Memorizer.Set (save [i], save [i + 1]);
		}
		Console.SetOut (log);
		Run ("wait 0.1");
	}

	public string Log { get { return log.ToString (); } }

	public DataManager DM { get { return DataManager.Instance; } }

	public void Run (params string[] commands) {
		foreach (string command in commands) {
			Program.Command (command);
		}
	}

	public GameObject Find (string path) {
		return GameObject.Find (path);
	}

	public string Text (string path) {
		return Find (path).GetComponent<TextMesh> ().text;
	}

	public void Dispose () {
		Console.SetOut (console);
		App.isPostBoost = false;
		Directory.Delete (dir, true);
	}
}
