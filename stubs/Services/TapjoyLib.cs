// Plain stand-in of the Tapjoy offer-wall SDK wrapper, which logs what it is asked.
using UnityEngine;

public class TapjoyLib {
	public static readonly TapjoyLib instance = new TapjoyLib ();

	public void GetTapPoints () {
		Debug.Log ("Tapjoy: GetTapPoints");
	}

	public void GetShowOffers () {
		Debug.Log ("Tapjoy: GetShowOffers");
	}

	public void NotifyPid (string pid) {
		Debug.Log ("Tapjoy: NotifyPid " + pid);
	}
}
