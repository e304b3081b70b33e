// Plain stand-in of the billing SDK wrapper: billing answers unpaid and grants nothing.
using UnityEngine;

public class InAppBillingManager {
	public static readonly InAppBillingManager instance = new InAppBillingManager ();

	public void OnBuy (int index) {
		Debug.Log ("InAppBilling: item " + index + " not bought (unpaid)");
	}
}
