/*
 * Share button: a touch opens a popup with a fixed share title and text and the Twitter icon.
 * OnBuy then posts the server's share text and URL through Intent.Share, with an image chosen by
 * PopupInit's shareType. The OnBuy logic matches AchievementButton's non-story branch.
 */
using UnityEngine;
using SylaRiaFramework;

public class ShareButton : MonoBehaviour
{
	private DataManager DM;
	private SoundManager SM;
	private bool isUpdate;
	private GameObject obj;

	void Start()
	{
		DM = DataManager.Instance;
		SM = SoundManager.Instance;
	}
	
 	void OnLongTouch() {
		GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
	}
	
	void OnLongTouchEnd() {
		GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
	}
	
	void OnTouch()
	{
		// Restores the normal tint in case a long touch darkened it.
		OnLongTouchEnd();

			string[] title = new string[]{
				"シェアする",
				"SNSにシェアする",
				"",
				"ok"
			} ;

		string iconPath = "PurchaseScene/Share/Share/TwitterIcon.png";
			PopupInit.Instance.OnPopupUpdate(title,iconPath,gameObject,0);
	}

	void OnBuy()
	{
		App.isPostBoost = true;
		// %prod% is replaced by the total production, formatted by NumberUtility.FormatUnit.
		string text = Server.GetBind("share_text",0).Replace("%prod%",NumberUtility.FormatUnit(DataManager.Instance.sumprod, 2, false));
		string url = Server.GetBind("share_url",0);
		if(PopupInit.Instance.shareType == "screenshot")
		{
			Intent.Share(text,
			             url,
			             Application.persistentDataPath + "/Img/src.png",
			             Server.GetBind("facebook_url"),
			             "line://msg/image/" + Application.persistentDataPath + "/Img/src.png"
			);
		}
		else if(PopupInit.Instance.shareType == "server")
		{
			Intent.Share(text,
			             url,
			             Application.persistentDataPath + "/title.png",
			             Server.GetBind("facebook_url"),
			             "line://msg/image/" + Application.persistentDataPath + "/title.png"
			);
		}
		else if(PopupInit.Instance.shareType == "achievement")
		{
			
			// Each ".png" in the popup's path becomes "L.png"; when no sprite loads for that name,
			// the unmodified path is shared.
			string shareImageName = PopupInit.Instance.path.Replace(".png","L.png");
			
			Debug.Log(shareImageName);
			
			Sprite shareSprite = SylaRiaFramework.Util.GetSprite(shareImageName, new Vector2(0.5f,0.5f));
			
			if(shareSprite != null)
			{
				Intent.Share(text,
				             url,
				             Application.persistentDataPath + "/Img/"+shareImageName,
				             Server.GetBind("facebook_url"),
				             "line://msg/image/" + Application.persistentDataPath + "/Img/"+shareImageName
				);
			}
			else
			{
				Intent.Share(text,
				             url,
				             Application.persistentDataPath + "/Img/"+PopupInit.Instance.path,
				             Server.GetBind("facebook_url"),
				             "line://msg/image/" + Application.persistentDataPath + "/Img/"+PopupInit.Instance.path
				);
			}
		}

		// The sound plays even when shareType matches none of the three cases.
		SM.PlaySE(1);
	}
}
