/*
 * Builds in code the prefabs and the Main scene that the scripts expect. Load resets the engine,
 * points saved data at the given folder, registers every prefab under its Resources path, loads
 * the level, then creates Main's root objects and the StoryManager children it links to. Node
 * builds every object, and Prefab registers a root as an asset. Button and Pattern build touchable
 * buttons on top of Node. The scripts later look up these names and field links, so renaming a
 * child breaks its lookup.
 */
using System;
using System.IO;
using SylaRiaFramework;
using UnityEngine;

/// <summary>
/// Builds in code what the engine's scene and prefab files would hold, wired as the scripts expect,
/// and loads the Main scene.
/// </summary>
public static class Scenes {
	public static void Load (string dataDir) {
		// Reset first, so a second Load starts with no objects, coroutines or registered prefabs
		// left over from the first.
		Engine.Reset ();
		// Memorizer rereads its file whenever this path changes, so the scripts load the save of
		// the new folder.
		Application.persistentDataPath = Path.GetFullPath (dataDir);
		// Prefabs go in before the level, so GameStart's Resources.Load("ProdScene") and the
		// popups find the registered objects.
		Prefabs ();
		Application.LoadLevel ("Main");
		Node (null, "GameStart", 0, 0, typeof (GameStart));
		Node (null, "AutoSave", 0, 0, typeof (AutoSave));
		StoryManager story = Node (null, "StoryManager", 0, 0, typeof (StoryManager)).GetComponent<StoryManager> ();
		story.story = Node (story.gameObject, "story", 0, 0, typeof (SpriteRenderer), typeof (SpriteSetting));
		story.Text = Node (story.gameObject, "Text", 0, 0, typeof (SpriteRenderer), typeof (SpriteSetting), typeof (CommonSetting));
		// CommonSetting overrides the Node position each frame: x 0 and y 900 give (-3.2 + 0, 5.68
		// - 900/100) = (-3.2, -3.32).
		story.Text.GetComponent<CommonSetting> ().y = 900;
		Node (story.Text, "bt_start", 0, -3, typeof (SpriteRenderer));
		story.skipButton = Node (story.gameObject, "bt_skip", 2.5f, 5, typeof (SpriteRenderer), typeof (SkipButton));
		story.BG = Node (story.gameObject, "BG", 0, 0, typeof (SpriteRenderer));
		story.Banner = Node (story.gameObject, "Banner", 0, -5, typeof (SpriteRenderer));
		story.Filter0 = Node (story.gameObject, "Filter0", 0, 5, typeof (SpriteRenderer));
		story.Filter1 = Node (story.gameObject, "Filter1", 0, -5, typeof (SpriteRenderer));
		// The seven linked children are templates, so all are switched off once wired; bt_start
		// goes off with Text as its child.
		foreach (GameObject template in new GameObject[]{ story.story, story.Text, story.skipButton, story.BG, story.Banner, story.Filter0, story.Filter1 }) {
			template.SetActive (false);
		}
	}

	/// <summary>
	/// Parents the object when parent is given, sets its world position in units and adds the
	/// components in the order listed; returning the object lets calls nest.
	/// </summary>
	static GameObject Node (GameObject parent, string name, float x, float y, params Type[] components) {
		GameObject go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		go.transform.position = new Vector3 (x, y, 0);
		foreach (Type type in components) {
			go.AddComponent (type);
		}
		return go;
	}

	// A prefab is registered before its components are added: assets get no calls
	static GameObject Prefab (string path, params Type[] components) {
		// The object takes the last part of the path as its name: "Prefab/AdPopup" gives AdPopup.
		GameObject go = new GameObject (Path.GetFileName (path));
		Resources.Register (path, go);
		foreach (Type type in components) {
			go.AddComponent (type);
		}
		return go;
	}

	/// <summary>
	/// A touch passes callFuncName to the first IRecieverMessage on the button or its parents, such
	/// as PopupInit for the popup it instantiates under itself.
	/// </summary>
	static GameObject Button (GameObject parent, string name, string callFuncName) {
		GameObject button = Node (parent, name, 0, 0, typeof (SpriteRenderer), typeof (MessageButton));
		button.GetComponent<MessageButton> ().callFuncName = callFuncName;
		return button;
	}

	/// <summary>
	/// Makes an empty holder with count buttons, bt_&lt;name&gt;_1 to bt_&lt;name&gt;_count, each
	/// sending "Wall" and holding a text child; Pattern(ad, "Pattern3", 3) gives bt_Pattern3_1 to
	/// bt_Pattern3_3.
	/// </summary>
	static GameObject Pattern (GameObject popup, string name, int count) {
		GameObject pattern = Node (popup, name, 0, 0);
		for (int i = 1; i <= count; i++) {
			Node (Button (pattern, "bt_" + name + "_" + i, "Wall"), "text", 0, 0, typeof (TextMesh), typeof (TextOutLine));
		}
		return pattern;
	}

	static void Prefabs () {
		GameObject kobito = Prefab ("ProdScene/TouchProd/kobito", typeof (SpriteRenderer), typeof (Rigidbody2D), typeof (Kobito));
		kobito.transform.position = new Vector3 (0, -1, -2);
		kobito.GetComponent<Kobito> ().force = 350;
		Prefab ("Lib/EnemyManager/DamageTemplate", typeof (TextMesh), typeof (DamageText));

		// ProdScene has no components of its own; the objects made under it below form what
		// GameStart instantiates.
		GameObject prod = Prefab ("ProdScene");
		// Two nested objects, both named Stage and both at (0, 2); the inner one, which has the
		// sprite, is the one handed to ProdObject.Stage further down.
		GameObject stage = Node (Node (prod, "Stage", 0, 2), "Stage", 0, 2, typeof (SpriteRenderer), typeof (SpriteSetting));
		TouchProd touchProd = Node (prod, "TouchProd", 0, 0, typeof (SpriteRenderer), typeof (Animator), typeof (TouchProd)).GetComponent<TouchProd> ();
		touchProd.x = 320;
		touchProd.y = 550;
		touchProd.z = -1;
		touchProd.kobito = kobito;
		Node (prod, "StatusObject", 0, 0, typeof (StatusObject));
		Node (prod, "BoostStart", -2.5f, 4.5f, typeof (SpriteRenderer), typeof (BoostStart));
		Node (prod, "ShareButton", 2.5f, 4.5f, typeof (SpriteRenderer), typeof (ShareButton));
		Node (prod, "LinkFaceBook", 1.5f, -3.5f, typeof (SpriteRenderer), typeof (LinkFaceBook));
		Node (prod, "LinkLine", 2, -3.5f, typeof (SpriteRenderer), typeof (LinkLine));
		Node (prod, "LinkTwitter", 2.5f, -3.5f, typeof (SpriteRenderer), typeof (LinkTwitter));

		AttractionController row = Node (prod, "Attraction", 0, -4.5f, typeof (AttractionController)).GetComponent<AttractionController> ();
		row.OBJ_IAB = Node (row.gameObject, "ADButton", 0, -4.5f, typeof (SpriteRenderer), typeof (ADButton));
		row.OBJ_IAB.GetComponent<ADButton> ().Text = Node (row.OBJ_IAB, "Text", 0, -4.5f, typeof (TextMesh));
		row.OBJ_Wall = Node (row.gameObject, "FreeADButton", 0, -4.5f, typeof (SpriteRenderer), typeof (FreeADButton));
		row.OBJ_Wall.GetComponent<FreeADButton> ().Text = Node (row.OBJ_Wall, "Text", 0, -4.5f, typeof (TextMesh));
		row.OBJ_Review = Node (row.gameObject, "ReviewButton", 0, -4.5f, typeof (SpriteRenderer));
		Node (row.OBJ_Review, "Text", 0, -4.5f, typeof (TextMesh)).GetComponent<TextMesh> ().text = "レビュー";
		row.OBJ_Share = Node (row.gameObject, "ShareBoost", 0, -4.5f, typeof (SpriteRenderer), typeof (ShareBoost));
		row.OBJ_Share.GetComponent<ShareBoost> ().Text = Node (row.OBJ_Share, "Text", 0, -4.5f, typeof (TextMesh));

		Node (prod, "StatusLeftBoard", -2.5f, 3.5f, typeof (TextMesh), typeof (StatusLeftBoard));
		Node (prod, "StatusBoard", 0.5f, 3.5f, typeof (TextMesh), typeof (StatusBoard));
		GameObject grid = Node (prod, "Achievement", 0, 0, typeof (CommonSetting), typeof (Achievement));
		// With CommonSetting, y 700 puts the grid at 5.68 - 7 = -1.32 units.
		grid.GetComponent<CommonSetting> ().y = 700;
		Achievement achievement = grid.GetComponent<Achievement> ();
		achievement.icon = Node (grid, "icon", 0, 0, typeof (SpriteRenderer), typeof (CommonSetting), typeof (SpriteSetting));
		achievement.button = Node (grid, "button", 0, 0, typeof (SpriteRenderer), typeof (CommonSetting), typeof (AchievementButton));
		achievement.icon.SetActive (false);
		achievement.button.SetActive (false);
		Node (prod, "ProdObject", 0, 0, typeof (SpriteRenderer), typeof (CommonSetting), typeof (ProdObject)).GetComponent<ProdObject> ().Stage = stage;
		Node (Node (prod, "AMoAdIndicator", 0, 0, typeof (AMoAdIndicatorController)), "AMoAdIndicatorView", 0, 0, typeof (AMoAdIndicatorView));
		Node (prod, "PurchaseAdController", 0, 0, typeof (PurchaseAdController));

		GameObject boost = Prefab ("PurchaseScene/BoostStart/BoostPopup", typeof (Animator), typeof (BoostPopup));
		boost.GetComponent<Animator> ().endMessage = "OnAnimation";
		GameObject body = Node (boost, "Popup", 0, 0);
		Node (body, "Title", 0, 2, typeof (TextMesh)).GetComponent<TextMesh> ().text = "オーナメントブースト";
		GameObject explain = Node (body, "Explain", 0, 1, typeof (TextMesh), typeof (BoostText));
		explain.GetComponent<BoostText> ().SubExplain = Node (explain, "SubExplain", 0, 0.5f, typeof (TextMesh));
		for (int i = 1; i <= 4; i++) {
			// The buttons step down one unit each: y = 1 - i gives 0, -1, -2 and -3.
			Node (body, "bt_buy" + i, 0, 1 - i, typeof (SpriteRenderer), typeof (BoostBuy));
		}
		Node (body, "bt_close", 2, 3, typeof (SpriteRenderer), typeof (Close)).GetComponent<Close> ().Popup = boost;

		GameObject ad = Prefab ("Prefab/AdPopup", typeof (InAppBillingController));
		InAppBillingController billing = ad.GetComponent<InAppBillingController> ();
		billing.tmTitle = Node (ad, "Title", 0, 2, typeof (TextMesh)).GetComponent<TextMesh> ();
		billing.tmDisp = Node (ad, "Disp", 0, 1, typeof (TextMesh)).GetComponent<TextMesh> ();
		// AdPopup gets only the three-button pattern, while FreePopup gets patterns of one, two
		// and three.
		billing.Pattern3 = Pattern (ad, "Pattern3", 3);
		Button (ad, "bt_close", "OnClose");

		GameObject free = Prefab ("Prefab/FreePopup", typeof (WallController));
		WallController wall = free.GetComponent<WallController> ();
		wall.tmTitle = Node (free, "Title", 0, 2, typeof (TextMesh)).GetComponent<TextMesh> ();
		wall.tmDisp = Node (free, "Disp", 0, 1, typeof (TextMesh)).GetComponent<TextMesh> ();
		wall.Pattern1 = Pattern (free, "Pattern1", 1);
		wall.Pattern2 = Pattern (free, "Pattern2", 2);
		wall.Pattern3 = Pattern (free, "Pattern3", 3);
		Button (free, "bt_close", "OnClose");

		// PopupInit instantiates this prefab and finds Title, Explain and Icon by name, so these
		// names must stay; its OnRecieve handles OnBuy and OnClose, the names that bt_ok and
		// bt_close send.
		GameObject popup = Prefab ("Prefab/Popup");
		Node (popup, "Title", 0, 2, typeof (TextMesh));
		Node (popup, "Explain", 0, 1, typeof (TextMesh));
		Node (popup, "Icon", 0, 0, typeof (SpriteRenderer), typeof (SpriteSetting));
		Button (popup, "bt_ok", "OnBuy");
		Button (popup, "bt_close", "OnClose");
		Node (popup, "bt_facebook", 0, -2, typeof (SpriteRenderer), typeof (LinkFaceBookBoost));
	}
}
