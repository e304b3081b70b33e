/*
 * Shows a label read from the data table and darkens the sprite while it is long-pressed. A tap
 * restores the tint and, once explanation 17 has been shown, builds the ad popup from a prefab.
 */
using UnityEngine;

public class ADButton : MonoBehaviour {
	SoundManager SM;

	//Textにはテキストを代入
	public GameObject Text;

	bool isUpdate;

	GameObject obj;

	void Start () {
		// Uses entry 1 of the "IABPopup" row as the label.
		Text.GetComponent<TextMesh> ().text = DataManager.Instance.tableSomething ["IABPopup"] [1];
	}
		
	void OnLongTouch(){
		GetComponent<SpriteRenderer> ().color = new Color (0.5f,0.5f,0.5f,1.0f);
	}

	void OnLongTouchEnd(){
		GetComponent<SpriteRenderer> ().color = new Color (1.0f,1.0f,1.0f,1.0f);
	}


	//マーケット導線のモーダルを表示する
	void OnTouch(){
		// Restores the normal tint, because a tap also ends any long press.
		OnLongTouchEnd ();
		//解説していない場合は表示できない設定
		if (!ExplainManager.Instance.isExplained [17]) {
			return;
		}

		//リソースを読み込んでポップアップを作成、表示する
		GameObject obj = Instantiate(Resources.Load("Prefab/AdPopup")) as GameObject;
		// Instantiate adds "(Clone)" to the name, so this sets the plain name.
		obj.name = "AdPopup";
	}
}
