/*
 * Boost purchase popup. BoostStart calls OnPopupUpdate through SendMessage right after
 * instantiating it. The first call moves the popup to the camera's height, starts the open
 * animation and allocates the four buy-button slots. Every call darkens the background and looks
 * up the child objects by name. The isAnim flag blocks OnClose and OnShake until the animation
 * event OnAnimation, or the CheckState loop, clears it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BoostPopup : MonoBehaviour {
	ServerManager SM;
	SoundManager Sm;

	public GameObject Popup;
	public GameObject Title;
	public GameObject Desc;
	public GameObject[] bt_buy;
	public GameObject bt_close;

	Animator animator;

	public bool isAnim;
	public bool isFirstOpen;
	int state;

	void Start () {
		SM = ServerManager.Instance;
		Sm = SoundManager.Instance;
		animator = GetComponent<Animator> ();
		isFirstOpen = false;
	}

	public void OnPopupUpdate(GameObject targetBuy){

		// Start has not run yet when SendMessage arrives in the same frame as instantiation, so
		// the Animator may still be unset here.
		if (animator == null) {
			animator = GetComponent<Animator> ();
		}

		// The isFirstOpen guard stops repeat calls from replaying the open animation or
		// reallocating the slots.
		if (!isFirstOpen) {
			OnCameraFollow ();
			isAnim = true;
			bt_buy = new GameObject[4];
			//アニメーターの開くフラグをONに
			animator.SetBool ("open", true);
			isFirstOpen = true;
			SoundManager.Instance.PlaySE (3);
		}
		//背景を暗くする
		FilterManager.Instance.ShowFilter (-79f);

		// Popup ends up as the last child. With no children, it keeps its previous value.
		foreach (Transform child in this.transform) {
			Popup = child.gameObject;
		}

		Popup.SetActive(true);
		// Children with any other name are ignored. The four bt_buyN names fill slots 0 to 3.
		foreach (Transform child in Popup.transform) {
			GameObject childObj = child.gameObject;
			switch (childObj.name)
			{
			case "Title":
				Title = childObj;
				break;
			case "Explain":
				Desc = childObj;
				break;
			case "bt_buy1":
				bt_buy[0] = childObj;
				break;
			case "bt_buy2":
				bt_buy[1] = childObj;
				break;
			case "bt_buy3":
				bt_buy[2] = childObj;
				break;
			case "bt_buy4":
				bt_buy[3] = childObj;
				break;
			case "bt_close":
				bt_close = childObj;
				break;
			}
		}
	}

	/// <summary>
	/// A close request, including a purchase close from BoostBuy, is dropped while an animation is
	/// running.
	/// </summary>
	public void OnClose(bool isBuy = false){
		if (isAnim) {
			return;
		}
		isFirstOpen = false;
		if (isBuy) {
			StartCoroutine (Renew ());
		} else {
			FilterManager.Instance.HideFilter ();
			Destroy (gameObject);
		}
	}

	/// <summary>
	/// Waits one frame, then hides the filter and destroys the popup.
	/// </summary>
	IEnumerator Renew(){
		yield return null;
		FilterManager.Instance.HideFilter ();
		Destroy (gameObject);
	}

	public void OnShake(){
		if (isAnim) {
			return;
		}
		//アニメーションの切り替えは、アニメーターのフラグ
		animator.SetBool ("shake", true);
		isAnim = true;
		Sm.PlaySE (2);
		// Stores the hash of the CantBuy state so CheckState can tell when the shake state is
		// active.
		state = Animator.StringToHash ("Base Layer.CantBuy");
		StartCoroutine (CheckState());
	}

	//アニメーターで呼ぶ関数(アニメーション終了で自動的に呼ばれる)
	public void OnAnimation(){
		animator.SetBool ("open", false);
		animator.SetBool ("shake", false);
		isAnim = false;
	}

	//カメラに沿って追従させる関数
	public void OnCameraFollow(){
		// Keeps x and z, and takes only the camera's y.
		transform.position = new Vector3(transform.position.x,Camera.main.transform.position.y,transform.position.z);
	}

	//ポップアップ閉じられるのか待機する関数
	IEnumerator CheckState(){
		// Loops every 0.1 s while the animator is in CantBuy. If that state has not been entered
		// yet at the first check, the loop ends at once.
		while (animator.GetCurrentAnimatorStateInfo(0).nameHash == state) {
			animator.SetBool ("shake", false);
			isAnim = false;
			yield return new WaitForSeconds (0.1f);
		}
	}
}
