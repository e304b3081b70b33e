// Plain stand-in of the Noah offer-wall SDK wrapper, which logs what it is asked; its wall is available.
using UnityEngine;

public class AD_NoahManager {
	public static readonly AD_NoahManager instance = new AD_NoahManager ();

	public void OpenWall () {
		Debug.Log ("Noah: OpenWall");
	}

	public bool IsOpenWallCheck () {
		return true;
	}
}
