/*
 * Opens one shared popup from Prefab/Popup, fills its Title, Explain and Icon children and shows
 * the filter at depth -79. Its buttons come back through OnRecieve: OnBuy goes on to the target
 * given, and OnClose destroys the popup and hides the filter.
 */
using UnityEngine;
using SylaRiaFramework;

/// <summary>
/// The common popup: its confirm sends OnBuy to the object that opened it.
/// </summary>
public class PopupInit : SMonoBehaviour<PopupInit>, IRecieverMessage {
	public string shareType;
	public string path;

	GameObject target;
	GameObject popup;

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	public void OnPopupUpdate (string[] texts, string path, GameObject target, int n) {
		this.target = target;
		shareType = texts [3];
		this.path = path;
		// Created once and reused, so a second call while it is open only rewrites its texts and
		// target.
		if (popup == null) {
			popup = Util.CreateGameObject ("Prefab/Popup", "Popup", transform);
		}
		popup.transform.FindChild ("Title").GetComponent<TextMesh> ().text = texts [0];
		popup.transform.FindChild ("Explain").GetComponent<TextMesh> ().text = texts [1];
		popup.transform.FindChild ("Icon").GetComponent<SpriteSetting> ().SetSprite (path);
		FilterManager.Instance.ShowFilter (-79f);
	}

	public void OnRecieve (string callFuncName, GameObject sender, string param) {
		if (callFuncName == "OnBuy") {
			target.SendMessage ("OnBuy");
		}
		if (callFuncName == "OnClose") {
			OnClose (false);
		}
	}

	public void OnClose (bool isBuy) {
		Destroy (popup);
		popup = null;
		FilterManager.Instance.HideFilter ();
	}
}
