/*
 * Button that opens the boost popup. It polls until DataManager reports everything loaded, then
 * tints itself each frame: dark and half transparent while a boost is running, otherwise white
 * unless pressed. A tap builds the popup only after loading, with no boost running and once
 * WeaponButton.isFirstBuy is set.
 */
using UnityEngine;
using System.Collections;
using SylaRiaFramework;

public class BoostStart : MonoBehaviour {
	SpriteRenderer SR;
	DebugButton DB;

	bool isUpdate;
	bool isLongTouch;

	DataManager DM;

	void Start () {
		DM = DataManager.Instance;
		SR = GetComponent<SpriteRenderer> ();
		DB = DebugButton.Instance;
		isUpdate = false;
		StartCoroutine (Init ());
	}

	IEnumerator Init(){
		// Checks the load flag every 0.1 s.
		while (!DM.isLoadedAll) {
			yield return new WaitForSeconds (0.1f);
		}
		isUpdate = true;
	}

	void Update () {
		//チップ管理が準備できたらアップデート開始
		if (!isUpdate){
			return;
		}
		if (DataManager.Instance.boost > 0) {
			SR.color = new Color(0.1f,0.1f,0.1f,0.5f);
		} else if (!isLongTouch) {
			SR.color = Color.white;
		}
	}

	//購入ポップップを開く処理
	void OnTouch(){
		OnLongTouchEnd ();

		if (!isUpdate){
			return;
		}
		if (DataManager.Instance.boost > 0) {
			return;
		}
		if (!WeaponButton.isFirstBuy) {
			return;
		}

		//リソースを読み込んでポップアップを作成、表示する
		GameObject obj = Instantiate(Resources.Load("PurchaseScene/BoostStart/BoostPopup")) as GameObject;
		// BoostBuy and Close find the popup through this exact name.
		obj.name = "BoostPopup";
		obj.SetActive (true);
		// Passes this button to BoostPopup.OnPopupUpdate.
		obj.SendMessage ("OnPopupUpdate",gameObject);
	}

	void OnBuy(){
		Debug.Log (User.chip);
		if (User.chip < 20) {
			return;
		}
	}

	void OnLongTouch(){
		isLongTouch = true;
		GetComponent<SpriteRenderer> ().color = new Color (0.5f,0.5f,0.5f,1.0f);
	}

	void OnLongTouchEnd(){
		isLongTouch = false;
		GetComponent<SpriteRenderer> ().color = new Color (1.0f,1.0f,1.0f,1.0f);
	}
}
