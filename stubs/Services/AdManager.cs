// Plain stand-in of the interstitial ad SDK wrapper, which logs what it is asked.
using UnityEngine;

public class AdManager {
	public static readonly AdManager ins = new AdManager ();

	public void HideInterstitial () {
		Debug.Log ("AdManager: HideInterstitial");
	}
}
