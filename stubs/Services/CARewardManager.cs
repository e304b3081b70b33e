// Plain stand-in of the CA Reward offer-wall SDK wrapper, which logs what it is asked.
using UnityEngine;

public class CARewardManager {
	public static readonly CARewardManager instance = new CARewardManager ();

	public void OnOpen () {
		Debug.Log ("CAReward: OnOpen");
	}
}
