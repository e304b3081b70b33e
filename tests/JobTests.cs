/*
 * Drives the example game through Game, which resets the engine, seeds save keys and then feeds
 * text commands such as touch, wait and send. Each test checks the outcome in DataManager fields,
 * TextMesh texts found by hierarchy path, the captured console log and files in the temporary save
 * folder. Lookups go through GameObject.Find, so null means the object is destroyed, inactive or
 * was never made. Tests share static state such as DataManager.Instance and User.chip, which is
 * why the assembly runs them one at a time.
 */
using System.IO;
using SylaRiaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, from the example's start.
/// </summary>
public class JobTests {
	/// <summary>
	/// One touch adds 1 to total production, touch production and the touch count, shows "+1",
	/// unlocks the first touch achievement and spawns a character. After the animation event and 3
	/// s both the character and the "+1" text are gone. The loop from 2 to 14 makes 13 more
	/// touches, 14 in all, with no popup, and the touch at 518 is the 15th, which opens the
	/// achievement popup.
	/// </summary>
	[Fact]
	public void TapAddsProductionAndSpawnsCharacters () {
		using Game g = new Game ();
		g.Run ("touch TouchProd");
		Assert.Equal (1, g.DM.sumprod);
		Assert.Equal (1, g.DM.touchSumProd);
		Assert.Equal (1, g.DM.touch);
		Assert.Equal ("+1", g.Text ("TouchProd/DamageTemplate"));
		Assert.Equal (1, g.DM.achievement ["TouchProd0"]);
		Assert.NotNull (g.Find ("ProdScene/kobito0"));
		// the touch animation's event
		g.Run ("send TouchProd OnAnimation");
		g.Run ("wait 3");
		Assert.Null (g.Find ("ProdScene/kobito0"));
		Assert.Null (g.Find ("TouchProd/DamageTemplate"));
		for (int i = 2; i < 15; i++) {
			g.Run ("touch TouchProd");
		}
		Assert.Null (g.Find ("Popup"));
		g.Run ("touch TouchProd");
		Assert.Equal ("タッチ", g.Text ("Popup/Title"));
	}

	/// <summary>
	/// With 20 of the first auto item the level rises by itself; the loop polls at most 150 steps
	/// of 0.034 s, about 5.1 s, until a character appears, then expects level 3, the matching stage
	/// sprite and its sound in the log.
	/// </summary>
	[Fact]
	public void LevelRisesWithSpeedAndCharactersSpawn () {
		using Game g = new Game ("AutoprodNum_AutoProd0", "20");
		bool spawned = false;
		for (int i = 0; i < 150 && !spawned; i++) {
			g.Run ("wait 0.034");
			spawned = g.Find ("TouchProd/kobito0") != null;
		}
		Assert.True (spawned);
		Assert.Equal (3, g.DM.charaLevel);
		Assert.Equal ("ProdScene/Stage/Stage3.png", g.Find ("Stage/Stage").GetComponent<SpriteSetting> ().path);
		Assert.Contains ("Sound: Sound/SE6", g.Log);
	}

	/// <summary>
	/// Labels and values sit on two boards line by line; the seeded touch count 7 prints as an
	/// integer and enemyDestroy 3 as "3.0", and the start time line stays empty because nothing has
	/// been produced yet.
	/// </summary>
	[Fact]
	public void StatusBoardShowsLabelsAndValues () {
		using Game g = new Game ("tensei", "2", "touch", "7", "enemyDestroy", "3");
		Assert.Equal ("総生産数\n最高生産速度\nはじめた日時\nタッチ生産数\nタッチ回数\n敵との遭遇\n撃破(アプリ)\n撃破(バックグラウンド)\n撃破した数\n", g.Text ("StatusLeftBoard"));
		Assert.Equal ("0.0\n0.0\n\n0.0\n7\n0\n0\n0\n3.0\n", g.Text ("StatusBoard"));
	}

	[Fact]
	public void AchievementGridLaysOutUnlockedEntries () {
		using Game g = new Game ("achievement_TouchProd1", "1", "achievement_Enemy0", "1", "achievement_Enemy1", "1", "achievement_story0", "1");
		Assert.Null (g.Find ("TouchProd0/AchieveButton"));
		g.Run ("touch TouchProd", "wait 0.1");
		string[] keys = { "TouchProd0", "TouchProd1", "Enemy0", "Enemy1", "story0" };
		for (int i = 0; i < keys.Length; i++) {
			CommonSetting button = g.Find (keys [i] + "/AchieveButton").GetComponent<CommonSetting> ();
			// 四つで一段、種類(0以外)が変わると次の段
			Assert.Equal (i < 4 ? 30 + 110 * i : 30, button.x);
			Assert.Equal (i < 4 ? 810 : 920, button.y);
			// Each icon sits 45 to the right of its button.
			Assert.Equal (button.x + 45, g.Find (keys [i] + "/" + keys [i]).GetComponent<CommonSetting> ().x);
		}
		Assert.Equal ("ProdScene/EnemyManager/Enemy0.png", g.Find ("Enemy0/Enemy0").GetComponent<SpriteSetting> ().path);
		Assert.Equal ("PurchaseScene/TuneUpItem/TuneUpItem/TouchProd1.png", g.Find ("TouchProd1/TouchProd1").GetComponent<SpriteSetting> ().path);
		Assert.Null (g.Find ("story1/AchieveButton"));
		// a rebuild that starts with the last layout's type still starts one row down
		using Game g2 = new Game ("achievement_TouchProd1", "1");
		g2.Run ("touch TouchProd", "wait 0.1");
		Assert.Equal (810, g2.Find ("TouchProd0/AchieveButton").GetComponent<CommonSetting> ().y);
	}

	[Fact]
	public void AchievementPopupSharesOrOpensStory () {
		using Game g = new Game ("achievement_story1", "1", "sumprod", "123456788");
		g.Run ("touch TouchProd", "wait 0.1", "touch TouchProd0/AchieveButton");
		Assert.Equal ("ちいさな手", g.Text ("Popup/Title"));
		Assert.Equal ("achievement", PopupInit.Instance.shareType);
		g.Run ("touch Popup/bt_ok");
		string image = g.dir + "/Img/PurchaseScene/TuneUpItem/TuneUpItem/TouchProd0.png";
		Assert.Contains ("Share: オーナメントを1.23億個作ったよ！ | https://example.com/santa | " + image + " | https://example.com/santa/facebook | line://msg/image/" + image, g.Log);
		// A story achievement's popup offers to open the story instead of sharing, and its ok
		// button loads the Story scene and removes the popup.
		g.Run ("touch Popup/bt_close", "touch story1/AchieveButton");
		Assert.Equal ("ok", PopupInit.Instance.shareType);
		g.Run ("touch Popup/bt_ok", "wait 0.1");
		Assert.Equal ("Story", Application.loadedLevelName);
		Assert.NotNull (g.Find ("StoryManager/story(Clone)"));
		Assert.Null (g.Find ("Popup"));
	}

	[Fact]
	public void StoryScrollsAndSkipsBackToMain () {
		using Game g = new Game ("achievement_story1", "1");
		g.Run ("touch story1/AchieveButton", "touch Popup/bt_ok", "wait 0.1");
		Assert.Null (g.Find ("ProdScene"));
		foreach (string name in new string[]{ "story", "BG", "Banner", "bt_skip", "Filter0", "Filter1" }) {
			Assert.NotNull (g.Find ("StoryManager/" + name + "(Clone)"));
		}
		// story1 hides its start button
		Assert.Null (g.Find ("Text(Clone)/bt_start"));
		CommonSetting text = g.Find ("Text(Clone)").GetComponent<CommonSetting> ();
		// The text scrolls 30 units per second, so one second moves it from y to y - 30.
		float y = text.y;
		g.Run ("wait 1");
		Assert.Equal (y - 30, text.y);
		// Together the two slides move the text 40 further, to y - 70.
		g.Run ("send StoryManager OnSlide 2000", "send StoryManager OnSlide 40");
		Assert.Equal (y - 70, text.y);
		// Skip returns to Main and none of the story's clones survive the load.
		g.Run ("touch bt_skip(Clone)", "wait 0.1");
		Assert.Equal ("Main", Application.loadedLevelName);
		Assert.NotNull (g.Find ("ProdScene/TouchProd"));
		Assert.Null (g.Find ("Text(Clone)"));
		Assert.Null (g.Find ("bt_skip(Clone)"));
	}

	[Fact]
	public void BoostIsBoughtWithChipsOrShakes () {
		using (Game g = new Game ("isFirstBuy", "True", "chip", "100")) {
			// With 100 chips the second buy button costs 40, starts a boost of about 60 s, which
			// the 0.1 s wait has begun to run down, with multiplier 4, and dims the start button;
			// while the boost runs, touching it opens no popup.
			g.Run ("touch BoostStart", "wait 0.1");
			Assert.Equal ("サンタ力を全開にする。\nオーナメント上昇速度がぐんと上がる。\n\n所持数:100個", g.Text ("BoostPopup/Popup/Explain"));
			g.Run ("touch bt_buy2", "wait 0.1");
			Assert.Equal (60, User.chip);
			Assert.InRange (g.DM.boost, 59.8, 60);
			Assert.Equal (4, g.DM.boostX);
			Assert.Null (g.Find ("BoostPopup"));
			Assert.Equal (0.1f, g.Find ("BoostStart").GetComponent<SpriteRenderer> ().color.r);
			g.Run ("touch BoostStart", "wait 0.1");
			Assert.Null (g.Find ("BoostPopup"));
		}
		// With 30 chips the purchase fails: chips and boost stay as they were, the error sound
		// plays and the popup stays open until closed.
		using (Game g = new Game ("isFirstBuy", "True", "chip", "30")) {
			g.Run ("touch BoostStart", "wait 0.1", "touch bt_buy2", "wait 0.1");
			Assert.Equal (30, User.chip);
			Assert.Equal (0, g.DM.boost);
			Assert.Contains ("Sound: Sound/SE2", g.Log);
			Assert.NotNull (g.Find ("BoostPopup"));
			g.Run ("touch bt_close", "wait 0.1");
			Assert.Null (g.Find ("BoostPopup"));
		}
	}

	[Fact]
	public void ShareButtonsShareProduction () {
		using Game g = new Game ("sumprod", "123456", "isFirstBuy", "True");
		// 123456 shows as 12万 in the share text, and the image is the title picture in the save
		// folder.
		g.Run ("touch LinkTwitter");
		string image = g.dir + "/title.png";
		Assert.Contains ("Share: オーナメントを12万個作ったよ！ | https://example.com/santa | " + image + " | https://example.com/santa/facebook | line://msg/image/" + image, g.Log);
		// Posting the boost share to Facebook sets App.isPostBoost, which Game.Dispose clears for
		// the next test.
		g.Run ("touch ShareBoost", "touch Popup/bt_facebook");
		Assert.Contains ("PostToFacebook: オーナメントを12万個作ったよ！ | https://example.com/santa | " + image, g.Log);
		Assert.True (App.isPostBoost);
	}

	[Fact]
	public void ShareBoostGivesChipsOnceAfterTheShare () {
		using Game g = new Game ("isFirstBuy", "True", "chip", "5");
		g.Run ("touch ShareBoost");
		Assert.Equal ("server", PopupInit.Instance.shareType);
		g.Run ("touch Popup/bt_ok");
		Assert.Contains ("Share: オーナメントを0.00個作ったよ！ | https://example.com/santa | " + g.dir + "/title.png", g.Log);
		// The reward arrives between 5.9 and 6.2 s after the share: chips are still 5 at the first
		// check and 15 at the second, and is_share.txt records the share so a second share at 653
		// adds nothing.
		g.Run ("wait 5.8");
		Assert.Equal (5, User.chip);
		g.Run ("wait 0.3");
		Assert.Equal (15, User.chip);
		Assert.True (File.Exists (g.dir + "/is_share.txt"));
		g.Run ("touch Popup/bt_ok", "wait 6.1");
		Assert.Equal (15, User.chip);
	}

	[Fact]
	public void AttractionRowCentresItsButtons () {
		using Game g = new Game ();
		string[] buttons = { "ShareBoost", "ReviewButton", "FreeADButton", "ADButton" };
		// Four buttons 1.2 apart and centred on zero: x is 1.8, 0.6, -0.6 and -1.8, compared to
		// three decimals.
		for (int i = 0; i < buttons.Length; i++) {
			Assert.Equal (1.8f - 1.2f * i, g.Find ("Attraction/" + buttons [i]).transform.position.x, 3);
		}
	}

	[Fact]
	public void BillingPopupOpensAfterExplanation17AndStaysUnpaid () {
		// Without isExplained17 the shop button opens nothing; with it the shop opens, and buying
		// an item logs that it was not paid and leaves the chips at 5.
		using (Game g = new Game ()) {
			g.Run ("touch ADButton", "wait 0.1");
			Assert.Null (g.Find ("AdPopup"));
		}
		using (Game g = new Game ("isExplained17", "True", "chip", "5")) {
			Assert.Equal ("サンタ力を買う", g.Text ("ADButton/Text"));
			g.Run ("touch ADButton", "wait 0.1");
			Assert.Equal ("サンタ力ショップ", g.Text ("AdPopup/Title"));
			Assert.Equal ("500個", g.Text ("bt_Pattern3_2/text"));
			g.Run ("touch bt_Pattern3_2");
			Assert.Contains ("InAppBilling: item 1 not bought (unpaid)", g.Log);
			Assert.Equal (5, User.chip);
			g.Run ("touch AdPopup/bt_close", "wait 0.1");
			Assert.Null (g.Find ("AdPopup"));
		}
	}

	[Fact]
	public void WallPopupOpensTheWallsInOrder () {
		using Game g = new Game ("isExplained17", "True");
		// Only the third pattern is shown, its three buttons open the three walls in the logged
		// order, and closing the popup asks for tap points.
		g.Run ("touch FreeADButton", "wait 0.1");
		Assert.Null (g.Find ("FreePopup/Pattern1"));
		Assert.Null (g.Find ("FreePopup/Pattern2"));
		g.Run ("touch Pattern3/bt_Pattern3_1", "touch Pattern3/bt_Pattern3_2", "touch Pattern3/bt_Pattern3_3");
		Assert.Contains ("CAReward: OnOpen\nTapjoy: GetShowOffers\nNoah: OpenWall", g.Log);
		g.Run ("touch FreePopup/bt_close", "wait 0.1");
		Assert.Contains ("Tapjoy: GetTapPoints", g.Log);
		Assert.Null (g.Find ("FreePopup"));
	}

	[Fact]
	public void IndicatorHidesTheInterstitial () {
		using Game g = new Game ();
		g.Run ("send AMoAdIndicatorView OnMouseDown");
		Assert.Contains ("AdManager: HideInterstitial", g.Log);
	}

	[Fact]
	public void AutoSaveWritesEveryMinute () {
		using Game g = new Game ();
		// Game's constructor already waited 0.1 s, so the save file is still absent at 59.9 s and
		// written by 60.1 s.
		g.Run ("touch TouchProd", "wait 59.8");
		Assert.False (File.Exists (g.dir + "/memorizer.txt"));
		g.Run ("wait 0.2");
		// a new DataManager reads it from the file
		Directory.CreateDirectory (g.dir + "/copy");
		File.Copy (g.dir + "/memorizer.txt", g.dir + "/copy/memorizer.txt");
		// Loading from a copy of the file proves the touch's production was saved, not only kept
		// in memory.
		Scenes.Load (g.dir + "/copy");
		g.Run ("wait 0.1");
		Assert.Equal (1, DataManager.Instance.sumprod);
	}

	[Fact]
	public void ProductionEffectGoesAfterAboutThreeSeconds () {
		using Game g = new Game ();
		// Counting the constructor's 0.1 s, the effect is still there at 2.8 s and gone by 3.0 s.
		g.Run ("wait 2.7");
		Assert.NotNull (g.Find ("ProdScene/ProdObject"));
		g.Run ("wait 0.2");
		Assert.Null (g.Find ("ProdScene/ProdObject"));
	}

	[Fact]
	public void PurchaseAdSlotIsGone () {
		using Game g = new Game ();
		Assert.NotNull (g.Find ("ProdScene/TouchProd"));
		Assert.Null (g.Find ("PurchaseAdController"));
	}
}
