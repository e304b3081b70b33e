// Small working replacement of the maker's framework (namespace SylaRiaFramework): its components,
// the floating text, the button that hands a touch on, the outlined text and the debug button.
using System;
using UnityEngine;

namespace SylaRiaFramework {
	public class TextData {
		public Color color;
		public Vector3 pos;
		public string mes;
		public string[] VeilScene;
	}

	// The floating text of the prefab Lib/EnemyManager/DamageTemplate: rises and goes after one second
	public class DamageText : MonoBehaviour {
		TextData data;
		float timer;

		void Init (TextData textData) {
			data = textData;
			GetComponent<TextMesh> ().color = data.color;
			GetComponent<TextMesh> ().text = data.mes;
			transform.position = data.pos;
		}

		void Update () {
			if (data == null) {
				return;
			}
			timer += Time.deltaTime;
			transform.position = new Vector3 (data.pos.x, data.pos.y + timer, data.pos.z);
			// Hidden while a scene named in VeilScene is shown
			bool isVeiled = data.VeilScene != null && Array.Exists (data.VeilScene, scene => GameObject.Find (scene) != null);
			GetComponent<TextMesh> ().text = isVeiled ? "" : data.mes;
			if (timer >= 1) {
				Destroy (gameObject);
			}
		}
	}

	// Hands a touch on to the first IRecieverMessage on its object or above it
	public class MessageButton : MonoBehaviour {
		public string callFuncName;
		public string param;

		void OnTouch () {
			for (Transform t = transform; t != null; t = t.parent) {
				IRecieverMessage reciever = t.GetComponent<IRecieverMessage> ();
				if (reciever != null) {
					reciever.OnRecieve (callFuncName, gameObject, param);
					return;
				}
			}
		}
	}

	public class TextOutLine : MonoBehaviour {
		public string text {
			get { return GetComponent<TextMesh> ().text; }
			set { GetComponent<TextMesh> ().text = value; }
		}
	}

	public class DebugButton : SMonoBehaviour<DebugButton> {
	}
}
