/*
 * Lays out a row of attraction buttons. Share is always shown; Review, Wall and IAB appear only
 * when their server flags are "1", and Wall also needs ReviewManager's check. Only the number of
 * buttons is compared between frames, and the row is rebuilt whenever that count changes.
 */
using UnityEngine;
using System.Collections.Generic;
using SylaRiaFramework;

public class AttractionController : MonoBehaviour {
	public GameObject OBJ_IAB;
	public GameObject OBJ_Wall;
	public GameObject OBJ_Review;
	public GameObject OBJ_Share;

	private int oldCount = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		List<GameObject> objs = new List<GameObject>();
		objs.Add(OBJ_Share);
		if(Server.GetBind("is_review_popup_disp", 0) == "1")
		{
			objs.Add(OBJ_Review);
		}
		if(Server.GetBind("admode_wall", 0) == "1" && ReviewManager.instance.InvisibleWallButton())
		{
			objs.Add(OBJ_Wall);
		}
		if(Server.GetBind("admode_iab", 0) == "1")
		{
			objs.Add(OBJ_IAB);			
		}

		if(oldCount == objs.Count)
		{
			return;
		}

		oldCount = objs.Count;
		
		OBJ_IAB.SetActive(false);
		OBJ_Wall.SetActive(false);
		OBJ_Review.SetActive(false);
		OBJ_Share.SetActive(false);

		// Buttons are spaced 1.2 apart and centred on x = 0, so three buttons go to 1.2, 0 and
		// -1.2.
		float xpos = 0.6f * (objs.Count - 1);

		foreach(GameObject g in objs)
		{
			g.SetActive(true);
			g.transform.position = new Vector3(xpos,g.transform.position.y,g.transform.position.z);
			xpos -= 1.2f;
		}
	}
}
