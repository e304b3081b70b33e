using UnityEngine;
using SylaRiaFramework;

public class LinkFaceBook : MonoBehaviour {

	SpriteRenderer sr;

	// Use this for initialization
	void Start () {
		sr = GetComponent<SpriteRenderer> ();
	}
	
	void OnTouch(){
		// Resets the pressed tint before sharing.
		OnLongTouchEnd ();

		//共有用のシェアテキストを作成
		string shareText = Server.GetBind("share_text",0).Replace("%prod%",NumberUtility.FormatUnit(DataManager.Instance.sumprod));
		string shareURL = Server.GetBind("share_url",0);

		//作ったシェアテキストとURL(一番はURL強制添付してからのシェアも出来るように)と画像パス、ダウンロードURL、ラインを入れ込んで、実行
		Intent.Share(shareText ,shareURL,Application.persistentDataPath + "/title.png",Server.GetBind("facebook_url",0),"line://msg/image/" + Application.persistentDataPath + "/title.png");
		SoundManager.Instance.PlaySE (1);

	}

	void OnLongTouch(){
		sr.color = new Color (0.5f,0.5f,0.5f,1.0f);
	}

	void OnLongTouchEnd(){
		sr.color = new Color (1.0f,1.0f,1.0f,1.0f);
	}
}
