// Plain stand-in of the review SDK wrapper, which logs what it is asked; the wall button may show.
using UnityEngine;

public class ReviewManager {
	public static readonly ReviewManager instance = new ReviewManager ();

	public bool InvisibleWallButton () {
		return true;
	}

	public void CheckPoint_Share () {
		Debug.Log ("Review: CheckPoint_Share");
	}
}
