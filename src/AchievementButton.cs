/*
 * Per-achievement button that, once the achievement tables are loaded, opens a popup with the
 * entry's title and description. From OnBuy it either jumps to a story scene or shares progress
 * through Intent.Share. The key comes from the parent object's name, which Achievement.PutOn sets
 * to the achievement key. The icon path comes from the Icon that PutOn assigns before activating
 * the button.
 */
using UnityEngine;
using System.Collections;
using SylaRiaFramework;
using System.Collections.Generic;

public class AchievementButton : MonoBehaviour
{
	private DataManager DM;
	private SoundManager SM;
	private string key;
	private string title;
	private string explain;
	public GameObject Icon;
	private string iconPath;
	private bool isUpdate;
	private int type;
	
	private GameObject obj;

	void Start()
	{
		SM = SoundManager.Instance;
		key = transform.parent.gameObject.name;
		DM = DataManager.Instance;
		iconPath = Icon.GetComponent<SpriteSetting>().path;
		StartCoroutine(Init());
	}
	
	IEnumerator Init()
	{
		while(!DM.isLoadedAll)
		{
			yield return new WaitForSeconds(0.1f);
		}
		// Columns of the achievement row: 1 is the title, 2 the description and 3 the type; OnBuy
		// reads column 4 as a story number for type 4.
		title = DM.tableAchievement[key][1];
		explain = DM.tableAchievement[key][2];
		type = int.Parse(DM.tableAchievement[key][3]);
		isUpdate = true;
	}
	
 	void OnLongTouch() {
		GetComponent<SpriteRenderer>().color = new Color(0.5f, 0.5f, 0.5f, 1f);
	}

	void OnLongTouchEnd() {
		GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
	}

	void OnTouch()
	{
		OnLongTouchEnd();
		
		// Touches that arrive before the tables load only reset the tint.
		if(!isUpdate)
		{
			return;
		}

		// The keys story0 and story1 get "ok" as the popup's last text; every other key gets
		// "achievement".
		if( key != "story0" && key != "story1" ) {
			
			string[] texts = new string[]{
				title + "",
				explain + "",
				"",
				"achievement"
			} ;
			
			PopupInit.Instance.OnPopupUpdate(texts,iconPath,gameObject,0);
		} else {
			string[] texts = new string[]{
				title + "",
				explain + "",
				"",
				"ok"
			} ;
			
			PopupInit.Instance.OnPopupUpdate(texts,iconPath,gameObject,0);
		}
	}
	
	void OnBuy()
	{
		// Type 4 loads the Story scene through StoryManager and closes the popup.
		if(type == 4)
		{
			StoryManager.Instance.ChangeStoryScene(int.Parse(DM.tableAchievement[key][4]));
			PopupInit.Instance.OnClose(false);
			SM.PlaySE(1);
		}
		else
		{
			App.isPostBoost = true;
			// %prod% in the server share text becomes the total production, formatted by
			// NumberUtility.FormatUnit.
			string text = Server.GetBind("share_text",0).Replace("%prod%",NumberUtility.FormatUnit(DataManager.Instance.sumprod, 2, false));
			string url = Server.GetBind("share_url",0);
			// The shared image depends on the popup's shareType: screenshot and server use fixed
			// files, while achievement uses the popup's icon path. Any other value shares nothing
			// but still plays the sound.
			if(PopupInit.Instance.shareType == "screenshot")
			{
				Intent.Share(text,
				             url,
				             Application.persistentDataPath + "/Img/src.png",
				             Server.GetBind("facebook_url"),
				             "line://msg/image/" + Application.persistentDataPath + "/Img/src.png");
			}
			else if(PopupInit.Instance.shareType == "server")
			{
				Intent.Share(text,
				             url,
				             Application.persistentDataPath + "/title.png",
				             Server.GetBind("facebook_url"),
				             "line://msg/image/" + Application.persistentDataPath + "/title.png");
			}
			else if(PopupInit.Instance.shareType == "achievement")
			{
				
				// Every ".png" becomes "L.png", so ".../a1.png" becomes ".../a1L.png"; if that
				// sprite can't be loaded, the original path is shared instead.
				string shareImageName = PopupInit.Instance.path.Replace(".png","L.png");
				
				Debug.Log(shareImageName);
				
				Sprite shareSprite = SylaRiaFramework.Util.GetSprite(shareImageName, new Vector2(0.5f,0.5f));
				
				if(shareSprite != null)
				{
					Intent.Share(text,
					             url,
					             Application.persistentDataPath + "/Img/"+shareImageName,
					             Server.GetBind("facebook_url"),
					             "line://msg/image/" + Application.persistentDataPath + "/Img/"+shareImageName);
				}
				else
				{
					Intent.Share(text,
					             url,
					             Application.persistentDataPath + "/Img/"+PopupInit.Instance.path,
					             Server.GetBind("facebook_url"),
					             "line://msg/image/" + Application.persistentDataPath + "/Img/"+PopupInit.Instance.path);
				}
			}
			
			SM.PlaySE(1);
		}
	}
}
