/*
 * Checks the rules under the jobs: production speed and boost, the first production time, the
 * boost popup's guards and how the status boards handle an empty label. Each test builds its own
 * Game with seeded save keys.
 */
using SylaRiaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and error paths that the jobs rest on.
/// </summary>
public class RuleTests {
	[Fact]
	public void SpeedCountsOwnedItemsAndBoostRunsDown () {
		using Game g = new Game ("AutoprodNum_AutoProd0", "3", "AutoprodNum_AutoProd1", "2", "boost", "1", "boostX", "2");
		Assert.Equal (46, g.DM.Speed);
		g.Run ("wait 1");
		Assert.Equal (0, g.DM.boost);
		Assert.Equal (23, g.DM.Speed);
		Assert.Equal (46, g.DM.maxprod);
		// The second of production ran mostly at 46, so sumprod lies between 46 × 0.9 + 23 × 0.1
		// and 46 × 1.1.
		Assert.InRange (g.DM.sumprod, 46 * 0.9 + 23 * 0.1, 46 * 1.1);
		Assert.Equal (0, g.DM.touchSumProd);
		Assert.Equal (0, g.DM.touch);
	}

	[Fact]
	public void FirstProductionSetsItsTime () {
		using Game g = new Game ();
		Assert.Equal ("", g.DM.firstProdTime);
		g.DM.SetAddProd (5, false);
		Assert.Equal (5, g.DM.sumprod);
		Assert.NotEqual ("", g.DM.firstProdTime);
	}

	[Fact]
	public void BoostPopupIgnoresCloseWhileAnimating () {
		using Game g = new Game ("isFirstBuy", "True");
		// The first close comes while the popup is still animating in and is ignored; only the
		// second one closes it.
		g.Run ("touch BoostStart", "touch bt_close", "wait 0.1");
		Assert.NotNull (g.Find ("BoostPopup"));
		g.Run ("touch bt_close", "wait 0.1");
		Assert.Null (g.Find ("BoostPopup"));
	}

	[Fact]
	public void BoostBuyRemovesButtonWithAnotherName () {
		using Game g = new Game ("isFirstBuy", "True");
		g.Run ("touch BoostStart");
		g.Find ("bt_buy4").name = "bt_buy5";
		g.Find ("bt_buy3").name = "bt_buyX";
		g.Run ("wait 0.1");
		Assert.Null (g.Find ("bt_buy5"));
		Assert.Null (g.Find ("bt_buyX"));
		Assert.NotNull (g.Find ("bt_buy2"));
	}

	[Fact]
	public void StatusBoardSkipsTheValueOfAnEmptyLabel () {
		using Game g = new Game ("touch", "7");
		// Blanking one label entry drops that line from both boards, here the touch production
		// line, and the last value is 0.0 since no enemyDestroy is seeded.
		g.DM.tableSomething ["StatusBoard"] [5] = "";
		g.Run ("wait 0.1");
		Assert.Equal ("0.0\n0.0\n\n7\n0\n0\n0\n0.0\n", g.Text ("StatusBoard"));
		Assert.Equal ("総生産数\n最高生産速度\nはじめた日時\nタッチ回数\n敵との遭遇\n撃破(アプリ)\n撃破(バックグラウンド)\n撃破した数\n", g.Text ("StatusLeftBoard"));
	}
}
