/*
 * A sprite button that offers a share-for-reward: a tap opens a PopupInit popup, passing this
 * object along, and OnBuy sends share text, a link and an image through Intent.Share. Six seconds
 * later DelayPresent grants server-side chips once per install. The sprite darkens while held and
 * is restored on tap.
 */
using System;
using System.IO;
using UnityEngine;
using SylaRiaFramework;

public class ShareBoost : MonoBehaviour {
	DataManager DM;
	private SpriteRenderer sr;
	SoundManager SM;

	public GameObject Text; 
	private GameObject obj = null;

	float delayPresentTime = 6f;

	void Start() {
		DM = SMonoBehaviour<DataManager>.Instance;
		SM = SMonoBehaviour<SoundManager>.Instance;
		sr = GetComponent<SpriteRenderer> ();
		Text.GetComponent<TextMesh> ().text = "シェアして\nサンタ力GET!";
	}

	void OnLongTouch() {
		// Halves the RGB while held; OnTouch restores it through OnLongTouchEnd.
		sr.color = new Color (0.5f, 0.5f, 0.5f, 1f);
	}
	void OnLongTouchEnd() {
		//元の色に戻す
		sr.color = new Color (1f, 1f, 1f, 1f);
	}

	void OnTouch() {
		OnLongTouchEnd ();
		// Nothing opens until WeaponButton.isFirstBuy is true.
		if (!WeaponButton.isFirstBuy) {
			return;
		}

		string path = "PurchaseScene/Share/Share/TwitterIcon.png";
		// An active boost picks a popup whose fourth entry is "false" instead of "server".
		if (DM.boost>0) {
			string[] popupData = new string[]{
				"オーナメントブースト中",
				"SNSにシェアすると\n1分間生産スピードが\n2倍にアップできる\nサンタ力がもらえる！",
				"",
				"false"
			};
			SMonoBehaviour<PopupInit>.Instance.OnPopupUpdate (popupData,path,gameObject,0);
		} else {
			string[] popupData = new string[]{
				"シェアして\nオーナメントブースト！",
				"SNSにシェアすると\n1分間生産スピードが\n2倍にアップできる\nサンタ力がもらえる！",
				"",
				"server"
			};
			SMonoBehaviour<PopupInit>.Instance.OnPopupUpdate (popupData,path,gameObject,0);
		}
	}

	void OnBuy() {

		App.isPostBoost = true;

		// The %prod% placeholder gets DataManager.sumprod formatted by NumberUtility.FormatUnit
		// with 2 and false.
		string shareText = Server.GetBind ("share_text").Replace ("%prod%", NumberUtility.FormatUnit(SMonoBehaviour<DataManager>.Instance.sumprod, 2, false));
		string shareUrl = Server.GetBind ("share_url");
		// Any other shareType shares nothing, but the delayed reward and sound below still run.
		if (SMonoBehaviour<PopupInit>.Instance.shareType == "screenshot") {
			Intent.Share (shareText, shareUrl, Application.persistentDataPath + "/Img/src.png", Server.GetBind ("facebook_url"), "line://msg/image/" + Application.persistentDataPath + "/Img/src.png");
		} else if (SMonoBehaviour<PopupInit>.Instance.shareType == "server") {
			Intent.Share (shareText, shareUrl, Application.persistentDataPath + "/title.png",  Server.GetBind ("facebook_url"), "line://msg/image/" + Application.persistentDataPath + "/title.png");
		} else if (SMonoBehaviour<PopupInit>.Instance.shareType == "achievement") {
			// Every ".png" in the name becomes "L.png", so "Medal.png" becomes "MedalL.png".
			string shareImageName = SMonoBehaviour<PopupInit>.Instance.path.Replace(".png", "L.png");
			Debug.Log (shareImageName);
			Sprite shareSprite = Util.GetSprite(shareImageName, new Vector2(0.5f, 0.5f));
            // If that sprite cannot be loaded, the plain PopupInit.path image is shared instead.
            if (shareSprite != null) {
                Intent.Share(shareText, shareUrl, Application.persistentDataPath + "/Img/" + shareImageName, Server.GetBind ("facebook_url"), "line://msg/image/" + Application.persistentDataPath + "/Img/" + shareImageName);
            } else {
                Intent.Share(shareText, shareUrl, Application.persistentDataPath + "/Img/" + SMonoBehaviour<PopupInit>.Instance.path, Server.GetBind ("facebook_url"), "line://msg/image/" + Application.persistentDataPath + "/Img/" + SMonoBehaviour<PopupInit>.Instance.path);
            }
		}
		Invoke ("DelayPresent", delayPresentTime);
		SM.PlaySE (1);
	}
    void DelayPresent() {
        // A marker file makes the reward one-time per install. It is written once the chips are
        // granted, so a later call returns at once, with no reward and no sound.
        if (File.Exists(Application.persistentDataPath + "/" + Server.GetBind("is_share_file"))) {
			return;
		}
		var shareChip = 0;
		// A missing or non-numeric "shareChip" value leaves 0, so no chips are requested.
		Int32.TryParse (Server.GetBind ("shareChip"), out shareChip);
		if (shareChip > 0) {
			// The marker is written only when the server reports success, and CheckPoint_Share
			// runs either way.
			ServerManager.instance.ChipAPI ("addchip", shareChip, (bool res) => {
				if (res) {
					File.WriteAllText(Application.persistentDataPath + "/" + Server.GetBind("is_share_file"), "1");
				}
				ReviewManager.instance.CheckPoint_Share ();
			}); 
		}  
		// The sound plays whenever no marker exists, even if shareChip is 0.
		SM.PlaySE (1);
    }
}
