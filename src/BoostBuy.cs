/*
 * Buy button for one boost tier. The tier number comes from the object's own name, and Start
 * destroys the button if the name gives no valid tier. A tap reads the boost duration and base
 * multiplier from server binds. If User.chip covers the cost, it sends a negative chip change
 * through ChipAPI; the callback stores the boost on DataManager, and the popup is told to close.
 * Otherwise the popup is told to shake.
 */
using UnityEngine;
using System.Collections;
using SylaRiaFramework;

public class BoostBuy : MonoBehaviour {
	SoundManager SM;

	public int id;
	/// <summary>
	/// The two arrays are parallel and indexed by id. For example, tier 3 costs 80 chips and
	/// triples the multiplier.
	/// </summary>
	int[] cost =	  new int[]{ 20, 40, 80, 160};
	double[] gain = new double[]{ 1 , 2 ,  3 ,   4};

	void Start () {
		SM = SoundManager.Instance;
		id = 0;
		// Parses "bt_buy3" as 3. A name that does not parse leaves id at 0, because TryParse
		// writes 0 on failure.
		int.TryParse (name.Replace("bt_buy",string.Empty),out id);
		// Accepts only tiers 1 to cost.Length, which is 4.
		if (id == 0 || id > cost.Length) {
			Destroy (gameObject);
			return;
		}
		// Converts the tier to a 0-based index, so bt_buy3 becomes 2, with cost 80 and gain 3.
		id = id - 1;
	}

	void OnTouch(){
		OnLongTouchEnd ();
		StartCoroutine (LateBuy ());
	}

	IEnumerator LateBuy(){
		double boosttime;
		double.TryParse (Server.GetBind("boosttime",0),out boosttime); 
		double boostx;
		// If a bind does not parse, the value stays 0.
		double.TryParse (Server.GetBind("boostx",0),out boostx); 

		// Affordability is checked against the local chip count before the server is called.
		if (User.chip >= cost [id]) {
			ServerManager.instance.ChipAPI ("buy",-cost [id],(bool res) => {
				SM.PlaySE(7);
				DataManager.Instance.boost = boosttime;
				// Worked example: boostx 2 on tier 3 (index 2) gives 2 × 3 = 6.
				DataManager.Instance.boostX = boostx * gain [id];
			});
			// Passing true makes BoostPopup defer its destroy by one frame through Renew. This
			// message is sent right after the request starts, not from the callback.
			GameObject.Find ("BoostPopup").SendMessage ("OnClose", true);
		} else {
			GameObject.Find ("BoostPopup").SendMessage ("OnShake");
		}
		yield break;
	}

	void OnLongTouch(){
		GetComponent<SpriteRenderer> ().color = new Color (0.5f,0.5f,0.5f,1.0f);
	}

	void OnLongTouchEnd(){
		GetComponent<SpriteRenderer> ().color = new Color (1.0f,1.0f,1.0f,1.0f);
	}
}
