// Plain stand-in of the game's client of its server: the chip account is kept in Memorizer "chip".
using System;
using SylaRiaFramework;
using UnityEngine;

public class ServerManager : SMonoBehaviour<ServerManager> {
	public static ServerManager instance {
		get { return Instance; }
	}

	void Awake () {
		DontDestroyOnLoad (gameObject);
		int.TryParse (Memorizer.Get ("chip"), out User.chip);
	}

	// The chips change when the account stays at 0 or more; the callback gets whether they did
	public void ChipAPI (string api, int amount, Action<bool> callback) {
		bool isDone = User.chip + amount >= 0;
		Debug.Log ("ChipAPI " + api + " " + amount + (isDone ? " done" : " refused"));
		if (isDone) {
			User.chip += amount;
			Memorizer.Set ("chip", User.chip.ToString ());
		}
		callback (isDone);
	}
}
