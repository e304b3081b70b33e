// Plain stand-in of the IGAWorks ad SDK wrapper, which logs what it is asked.
using UnityEngine;

public class AD_IGAWorks {
	public static readonly AD_IGAWorks instance = new AD_IGAWorks ();

	public void FirstTimeExperience (string name) {
		Debug.Log ("IGAWorks: FirstTimeExperience " + name);
	}
}
