/*
 * Drives scenes through boot, tap, shoot and wait steps, then checks GameController statics, saved
 * PlayerPrefs, on-screen text and the log. Some tests seed preferences in a callback before the
 * scene boots. Later assertions read state that earlier steps in the same test changed.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static G;

/// <summary>
/// The rules the game rests on: goals and unlocks, level select, bow prices, failing, billing.
/// </summary>
public class RuleTests
{
	[Theory]
	[InlineData(1, 4, 2, "home_btn", "menuFOB")]
	[InlineData(2, 5, 3, "store_btn", "storeFOB")]
	public void LevelCompletesOnItsFruitGoalAndSavesTheUnlock(int level, int goal, int unlock, string button, string opens)
	{
		Boot("level" + level);
		// For level 1 the goal is 4: three hits leave the level open, the fourth completes it, and
		// the saved money is 4 × 500 = 2000.
		Shoot(goal - 1);
		Assert.False(GameController.LEVELCOMPLETE);
		Shoot(1);
		Assert.True(GameController.LEVELCOMPLETE);
		Assert.Equal(unlock, Pref("archery2locks"));
		Assert.Equal(goal * 500, Pref("archery2money"));
		Run("wait 2");
		// The button is looked up first as a child of the levelcomplete object, then as a
		// top-level object if there is no such child.
		Transform own = Obj("levelcomplete").transform.FindChild(button);
		Tap(own != null ? own.guiTexture : Obj(button).guiTexture);
		Assert.Equal(opens, Scene);
	}

	[Fact]
	public void LevelSelectOpensUnlockedIconsOnly()
	{
		// 3 is what clearing level 2 saves.
		Boot("selectlevel_FOB", () => PlayerPrefs.SetInt("archery2locks", 3));
		// Cleared so that the check after tapping the locked icon can tell it set nothing.
		GameController.leveltoload = 0;
		// Three pages forward, each with a wait for the page change; with 3 saved, icon4 stays
		// locked.
		Run("tap selv_next", "wait 0.6", "tap selv_next", "wait 0.6", "tap selv_next", "wait 0.6");
		Assert.NotNull(Obj("lock"));
		Run("tap icon4");
		Assert.Equal("selectlevel_FOB", Scene);
		Assert.Equal(0, GameController.leveltoload);
		Run("tap selv_back", "wait 0.6", "tap icon3");
		Assert.Equal("upgradeFOB", Scene);
		Assert.Equal(3, GameController.leveltoload);
	}

	[Theory]
	[InlineData(4000, "PURCHASED", 1000, 1, 2)]
	[InlineData(2000, "NO MONEY", 2000, 0, 1)]
	public void BowPurchaseNeedsEnoughCoins(int coins, string status, int left, int owned, int bow)
	{
		Boot("upgradeFOB", () => PlayerPrefs.SetInt("archery2money", coins));
		Run("tap nextFOB", "wait 0.6");
		Assert.Equal("3000", Text("bowcost"));
		// With 4000 coins the 3000 price leaves 1000 and bow 2 is selected; with 2000 nothing
		// changes and bow 1 stays.
		Run("tap bow2");
		Assert.Equal(status, Text("statustext"));
		Assert.Equal(left.ToString(), Text("money"));
		Assert.Equal(left, Pref("archery2money"));
		Assert.Equal(owned, Pref("bow2buy"));
		Assert.Equal(bow, BowSwitcher.currentBow);
	}

	[Fact]
	public void OutOfArrowsFailsTheLevelAndMissedArrowsStick()
	{
		Boot("level6");
		Shoot(1, "540 360");
		Assert.Null(Obj("arr(Clone)").rigidbody);
		Assert.Equal("backstop", Obj("arr(Clone)").transform.parent.gameObject.name);
		// Five shots are made in all; the fail page appears only after the fifth and a one-second
		// wait.
		Assert.DoesNotContain("level fail", Shoot(3));
		Assert.Contains("level fail show page", Shoot(1) + Run("wait 1"));
		Assert.Equal(0, GameController.score);
		Assert.Equal("levelfail", Obj("soundclipps").audio.clip.name);
		Run("wait 1");
		Tap(Obj("levelfail").transform.FindChild("home_btn").guiTexture);
		Assert.Equal("menuFOB", Scene);
	}

	[Fact]
	public void OwnedNoAdsUnlocksOnTheInventoryQueryAndStopsTheAds()
	{
		Boot("storeFOB");
		// The store asks billing about its products at start; the no-ads one is named in the log.
		string sku = Log.Split('\n').Select(l => l.Trim()).First(l => l.StartsWith("log: sku ") && l.EndsWith("noads")).Substring(9);
		Assert.Equal("", PlayerPrefs.GetString("NoAds"));
		GoogleIAB.markOwnedForTest(sku);
		// Reopening the store runs the inventory query again, which now reports the item as owned.
		Run("tap homebtn", "tap StoreCube");
		Assert.Equal("true", PlayerPrefs.GetString("NoAds"));
		Assert.DoesNotContain("billing:", Run("tap buybtn"));
		// Only log text written after this point is checked for ad calls.
		int from = Log.Length;
		Play.Boot("level6");
		Shoot(4);
		Run("wait 2");
		string said = Log.Substring(from);
		Assert.True(GameController.LEVELCOMPLETE);
		Assert.DoesNotContain("ads:", said);
	}
}
