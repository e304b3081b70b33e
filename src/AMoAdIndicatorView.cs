/*
 * A mouse press on this object's collider hides the interstitial.
 */
using UnityEngine;

public class AMoAdIndicatorView : MonoBehaviour {



	void OnMouseDown () {
		AdManager.ins.HideInterstitial();
	}
}
