/*
 * Hides the filter and closes the popup as a non-purchase, which BoostPopup ignores mid-animation.
 */
using UnityEngine;

public class Close : MonoBehaviour {

	public GameObject Popup;

	void OnTouch(){
		FilterManager.Instance.HideFilter ();
		Popup.GetComponent<BoostPopup> ().OnClose ();
	}

}
