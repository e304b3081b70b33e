// Small working replacement of the maker's framework (namespace SylaRiaFramework): binds, shared
// state, sprites and prefabs, number formatting, the receiver of popup buttons, and a plain stand-in
// of the phone's share sheet (Intent), which only logs what it would share.
using System;
using UnityEngine;

namespace SylaRiaFramework {
	// The binds that the game's server serves; Data/Bind is their local copy (CSV, the key first)
	public static class Server {
		static string[] binds;

		public static string GetBind (string key, int index = 0) {
			binds = binds ?? Resources.Load<TextAsset> ("Data/Bind").text.Split ('\n');
			foreach (string line in binds) {
				string[] values = line.TrimEnd ('\r').Split (',');
				if (values [0] == key) {
					return index + 1 < values.Length ? values [index + 1] : "";
				}
			}
			return "";
		}
	}

	public static class App {
		public static bool isPostBoost;
		public static GameObject waitingCanvas;
	}

	public static class User {
		public static int chip;
	}

	public static class Util {
		// Images that the game downloads into persistentDataPath/Img; null when not there
		public static Sprite GetSprite (string path, Vector2 pivot) {
			if (!System.IO.File.Exists (Application.persistentDataPath + "/Img/" + path)) {
				return null;
			}
			Sprite sprite = new Sprite ();
			sprite.name = path;
			return sprite;
		}

		public static GameObject CreateGameObject (string resourcePath, string name, Transform parent) {
			GameObject obj = UnityEngine.Object.Instantiate (Resources.Load (resourcePath)) as GameObject;
			obj.name = name;
			obj.transform.parent = parent;
			return obj;
		}
	}

	public static class Intent {
		public static void Share (string text, string url, string imagePath, string facebookUrl, string lineUrl) {
			Debug.Log ("Share: " + text + " | " + url + " | " + imagePath + " | " + facebookUrl + " | " + lineUrl);
		}

		public static void OnPostToFacebook (string text, string url, string imagePath) {
			Debug.Log ("PostToFacebook: " + text + " | " + url + " | " + imagePath);
		}
	}

	public static class NumberUtility {
		static readonly string[] units = { "", "万", "億", "兆", "京", "垓" };

		// Divided by the largest unit reached; digits decimals, cut, trailing zeros dropped when trim
		public static string FormatUnit (double value, int digits = 0, bool trim = true) {
			int unit = 0;
			double divisor = 1;
			while (unit < units.Length - 1 && value >= divisor * 10000) {
				divisor *= 10000;
				unit++;
			}
			double scale = Math.Pow (10, digits);
			string text = (Math.Floor (value / divisor * scale + 1e-9) / scale).ToString ("F" + digits);
			if (trim && text.Contains (".")) {
				text = text.TrimEnd ('0').TrimEnd ('.');
			}
			return text + units [unit];
		}
	}

	public interface IRecieverMessage {
		void OnRecieve (string callFuncName, GameObject sender, string param);
	}

	public static class TransformExtension {
		// The first descendant with that name, depth first
		public static GameObject FindDeep (this Transform self, string name) {
			foreach (Transform child in self) {
				GameObject found = child.name == name ? child.gameObject : child.FindDeep (name);
				if (found != null) {
					return found;
				}
			}
			return null;
		}
	}
}
