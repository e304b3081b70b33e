/*
 * Persists across scene loads; closing hides the interstitial ad and deactivates this object.
 */
using UnityEngine;

public class AMoAdIndicatorController : MonoBehaviour {
		// Use this for initialization
		void Start () {
				DontDestroyOnLoad (gameObject);
		}
	
	public void OnClose(){
		AdManager.ins.HideInterstitial();
		gameObject.SetActive(false);
	}
		
		void OnDestroy(){

		}
}
