using UnityEngine;
using SylaRiaFramework;

/// <summary>
/// Twitter share button; it calls the same share sheet with the same arguments.
/// </summary>
public class LinkTwitter : MonoBehaviour {
	SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer> ();

	}

	void OnTouch(){
		OnLongTouchEnd ();

		// %prod% becomes the formatted total production.
		string shareText = Server.GetBind("share_text",0).Replace("%prod%",NumberUtility.FormatUnit(DataManager.Instance.sumprod));
		string shareURL = Server.GetBind("share_url",0);

		Intent.Share (shareText,shareURL, Application.persistentDataPath + "/title.png", Server.GetBind("facebook_url",0), "line://msg/image/" + Application.persistentDataPath + "/title.png");
		SoundManager.Instance.PlaySE (1);

	}

	void OnLongTouch(){
		sr.color = new Color (0.5f,0.5f,0.5f,1.0f);
	}

	void OnLongTouchEnd(){
		sr.color = new Color (1.0f,1.0f,1.0f,1.0f);
	}
}
