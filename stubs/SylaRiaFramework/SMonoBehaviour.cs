// Small working replacement of the maker's framework: the singleton base SMonoBehaviour<T> and the
// key/value store Memorizer (global namespace, as the scripts use them).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

public class SMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour {
	static T current;

	// The live instance; else the first T in the scene; else a new object named after T
	public static T Instance {
		get {
			if (current == null) {
				current = FindObjectOfType<T> ();
			}
			if (current == null) {
				current = new GameObject (typeof (T).Name).AddComponent<T> ();
			}
			return current;
		}
	}
}

// Saved state: every pair in one file in Application.persistentDataPath
public static class Memorizer {
	static Dictionary<string, string> data;
	static string loadedPath;

	static string FilePath {
		get { return Path.Combine (Application.persistentDataPath, "memorizer.txt"); }
	}

	static Dictionary<string, string> Data {
		get {
			if (loadedPath != Application.persistentDataPath) {
				loadedPath = Application.persistentDataPath;
				data = new Dictionary<string, string> ();
				if (File.Exists (FilePath)) {
					foreach (string line in File.ReadAllLines (FilePath)) {
						string[] pair = line.Split ('\t');
						data [pair [0]] = pair [1];
					}
				}
			}
			return data;
		}
	}

	// null when the key was never set
	public static string Get (string key) {
		string value;
		Data.TryGetValue (key, out value);
		return value;
	}

	public static void Set (string key, string value) {
		Data [key] = value;
	}

	public static void Save () {
		File.WriteAllLines (FilePath, Data.Select (pair => pair.Key + "\t" + pair.Value));
	}
}
