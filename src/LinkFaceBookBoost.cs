/*
 * Posts to Facebook and sets App.isPostBoost. The image depends on PopupInit.shareType:
 * "screenshot" uses Img/src.png, "server" uses title.png, and "achievement" prefers a large
 * variant. Any other value posts nothing.
 */
using UnityEngine;
using SylaRiaFramework;

public class LinkFaceBookBoost : MonoBehaviour {

	void OnTouch(){

		//共有用のシェアテキストを作成
		string shareText = Server.GetBind("share_text",0).Replace("%prod%",NumberUtility.FormatUnit(DataManager.Instance.sumprod));
		string shareURL = Server.GetBind("share_url",0);
		// The flag is set before the type check, so it is set even when no branch posts.
		App.isPostBoost = true;

		//作ったシェアテキストとURL(一番はURL強制添付してからのシェアも出来るように)と画像パス、ダウンロードURL、ラインを入れ込んで、実行
		if (PopupInit.Instance.shareType == "screenshot") {
			Intent.OnPostToFacebook (shareText, shareURL, Application.persistentDataPath + "/Img/src.png");
		} else if (PopupInit.Instance.shareType == "server") {
			Intent.OnPostToFacebook (shareText, shareURL, Application.persistentDataPath + "/title.png");
		} else if (PopupInit.Instance.shareType == "achievement") {
			// Every ".png" becomes "L.png", so "a.png" becomes "aL.png".
			string shareImageName = PopupInit.Instance.path.Replace (".png", "L.png");

			Debug.Log (shareImageName);
			// A non-null sprite counts as proof that the large image exists. Otherwise the post
			// falls back to the original path.
			Sprite shareSprite = Util.GetSprite (shareImageName, new Vector2 (0.5f, 0.5f));
			if (shareSprite != null) {
				Intent.OnPostToFacebook (shareText, shareURL, Application.persistentDataPath + "/Img/" + shareImageName);
			} else {
				Intent.OnPostToFacebook (shareText, shareURL, Application.persistentDataPath + "/Img/" + PopupInit.Instance.path);
			}
		}
	}
}
