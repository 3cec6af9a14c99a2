/*
 * End-to-end tests that drive each game scene with the Player's commands and check what it shows
 * and saves. Each test starts from G.Boot, which clears saved prefs and resets the game statics,
 * then loads a scene. It then runs commands: tap by object name or screen point, press, move,
 * release, wait seconds, key. Checks cover the loaded scene name, objects found by name, GUI
 * texts, PlayerPrefs and the printed log. GameObject.Find returns only active objects that are not
 * destroyed, so a null result means the object is absent, hidden or gone. Where a test checks
 * several buttons, it reboots before each tap so every route starts from a fresh page.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static G;

/// <summary>
/// One test for each thing the game does, played through the Player's scenes and commands.
/// </summary>
public class PlayTests
{
	[Fact]
	public void MainMenuAnimatesInAndRoutesEachCube()
	{
		Boot("menuFOB");
		// Before any time passes play_lf is not found. After three seconds it must have slid to x
		// 0.73, within the ±0.01 allowed by Near.
		Assert.Null(Obj("play_lf"));
		Run("wait 3");
		Near(0.73f, Obj("play_lf").transform.position.x);
		// Each pair is a cube to tap and the scene that tap must load.
		var routes = new[] { ("HelpCube", "helpFOB"), ("UpgradeCube", "upgradeFOB"), ("PlayCube", "selectlevel_FOB"), ("StoreCube", "storeFOB"), ("SettingsCube", "settings_FOB") };
		foreach (var (cube, scene) in routes)
		{
			Boot("menuFOB");
			Run("tap " + cube);
			Assert.Equal(scene, Scene);
		}
	}

	[Fact]
	public void MainMenuMoreGamesAndGameServices()
	{
		// Saving a game name before boot lets the asserts see it copied into oldgames with a
		// leading underscore and replaced by the new name.
		Boot("menuFOB", () => PlayerPrefs.SetString("newgamename", "old"));
		Assert.Contains("OpenURL", Run("tap MoreCube"));
		Assert.True(WebViewTest.ismoreGamesShowing);
		Assert.Equal("_old", PlayerPrefs.GetString("oldgames"));
		Assert.Equal("newgms", PlayerPrefs.GetString("newgamename"));
		// While the more-games view is showing, PlayCube must not leave the menu. After Escape
		// closes the view, the same tap routes normally.
		Run("tap PlayCube");
		Assert.Equal("menuFOB", Scene);
		Run("key Escape");
		Assert.False(WebViewTest.ismoreGamesShowing);
		bool signedIn = PlayGameServices.isSignedIn();
		string first = Run("tap LeaderCube");
		// Game services stay signed in for the process: the first tap only signs in.
		if (!signedIn) Assert.Equal((true, false), (first.Contains("local player signed in"), first.Contains("leaderboard")));
		Assert.Contains("game services: leaderboard", Run("tap LeaderCube"));
		Assert.Contains("game services: achievements unlocked", Run("tap AchievCube"));
		Run("tap PlayCube");
		Assert.Equal("selectlevel_FOB", Scene);
	}

	[Fact]
	public void LevelSelectSlidesIconsAndShowsLocks()
	{
		// With two levels unlocked, the page showing icon2 has no lock and the page after it shows
		// one. Each 0.6 s wait lets the icons finish sliding.
		Boot("selectlevel_FOB", () => PlayerPrefs.SetInt("archery2locks", 2));
		Run("tap selv_next", "wait 0.6");
		Assert.NotNull(Obj("icon2"));
		Assert.Null(Obj("icon1"));
		Assert.Null(Obj("lock"));
		Run("tap selv_next", "wait 0.6");
		Assert.NotNull(Obj("lock"));
		Run("tap selv_back", "wait 0.6");
		Assert.NotNull(Obj("icon2"));
		Assert.Null(Obj("lock"));
		// The test reboots so that the home button is tapped on a fresh page rather than
		// mid-slide.
		Boot("selectlevel_FOB");
		Run("tap selv_home");
		Assert.Equal("menuFOB", Scene);
	}

	[Fact]
	public void BowShopSelectsAnOwnedBowForTheNextLevel()
	{
		// Setup saves bow3 as bought and 700 coins, and picks level 2 as the level that continue
		// will load.
		Boot("upgradeFOB", () => { PlayerPrefs.SetInt("bow3buy", 1); PlayerPrefs.SetInt("archery2money", 700); GameController.leveltoload = 2; });
		Assert.Equal("700", Text("money"));
		Assert.Equal("FREE", Text("bowcost"));
		// Two pages on, the shop shows bow3. Its price still reads 5000, but the status reads
		// AVAILABLE because setup saved bow3buy.
		Run("tap nextFOB", "wait 0.6", "tap nextFOB", "wait 0.6");
		Assert.Equal("5000", Text("bowcost"));
		Assert.Equal("AVAILABLE", Text("statustext"));
		Run("tap bow3");
		Assert.Equal("SELECTED", Text("statustext"));
		Assert.Equal(3, BowSwitcher.currentBow);
		// The 0.1 s wait lets the level load. In level2 bow3 is found and bow1 is not, so the
		// selection carried over through BowSwitcher.currentBow.
		Run("tap continueFOB", "wait 0.1");
		Assert.Equal("level2", Scene);
		Assert.NotNull(Obj("bow3"));
		Assert.Null(Obj("bow1"));
		foreach (var (button, scene) in new[] { ("homeFOB", "menuFOB"), ("storeFOB", "storeFOB") })
		{
			Boot("upgradeFOB");
			Run("tap " + button);
			Assert.Equal(scene, Scene);
		}
	}

	[Fact]
	public void StoreBrowsesItemsAndBillingAnswersUnpaid()
	{
		Boot("storeFOB");
		// Each 1.1 s wait lets the store slide to its next item, which must then sit at x 0.42.
		Run("tap nextFOB", "wait 1.1");
		Near(0.42f, Obj("unlockbows").transform.position.x);
		Assert.Matches(@"billing: purchase of \S+ refused", Run("tap buybtn"));
		Run("tap nextFOB", "wait 1.1");
		Near(0.42f, Obj("unlocklevels").transform.position.x);
		Assert.Matches(@"billing: purchase of \S+ refused", Run("tap buybtn"));
		// One sum checks that no refused purchase granted anything. GetInt gives 0 for unset keys,
		// so any saved grant would make the total nonzero.
		Assert.Equal(0, Pref("ALLBOWS") + Pref("ALLLEVELS") + Pref("bow2buy") + Pref("archery2locks"));
		Run("tap backFOB", "wait 1.1");
		Near(0.42f, Obj("unlockbows").transform.position.x);
		Run("tap homebtn");
		Assert.Equal("menuFOB", Scene);
	}

	[Fact]
	public void SettingsTogglesSoundAndResetsThroughThePopup()
	{
		Boot("settings_FOB", () => { PlayerPrefs.SetInt("archery2money", 700); PlayerPrefs.SetInt("bow2buy", 1); });
		// The asserts fix the pairing as it stands: soundon mutes and soundoff unmutes.
		Run("tap soundon");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(GameController.mute);
		Run("tap soundoff");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(GameController.mute);
		// Answering no keeps the saved money. Answering yes clears money and bought bows and
		// leaves exactly one level unlocked.
		Run("tap resetbtn", "tap nobtn");
		Assert.Equal(700, Pref("archery2money"));
		Run("tap resetbtn", "tap yesbtn");
		Assert.Equal(0, Pref("archery2money") + Pref("bow2buy"));
		Assert.Equal(1, Pref("archery2locks"));
		Run("tap backbtn");
		Assert.Equal("menuFOB", Scene);
	}

	[Fact]
	public void OlderSettingsTogglesSoundResetsAndGoesBackToMenupage()
	{
		Boot("setting", () => PlayerPrefs.SetInt("archery2money", 700));
		Run("wait 2.5", "tap soundon");
		Assert.Equal(0, AudioListener.volume);
		Run("tap soundoff");
		Assert.Equal(1, AudioListener.volume);
		Run("tap resetbtn", "tap yesbtn");
		Assert.Equal(0, Pref("archery2money"));
		Assert.Equal(1, Pref("archery2locks"));
		Run("tap backbtn");
		// This older page goes back to menupage, where settings_FOB goes back to menuFOB.
		Assert.Equal("menupage", Scene);
	}

	[Fact]
	public void HelpPageShowsAndGoesHome()
	{
		Boot("helpFOB");
		Assert.Equal(0.5f, Obj("helppopup").guiTexture.color.a);
		Run("tap homeFOB");
		Assert.Equal("menuFOB", Scene);
	}

	[Fact]
	public void OlderMenuAnimatesInShowsParticlesAndRoutes()
	{
		Boot("menupage");
		Run("wait 1.7");
		Assert.Null(Obj("particles"));
		// The two waits bracket the moment the particles appear: absent at 1.7 s, present by 1.9
		// s.
		Run("wait 0.2");
		Assert.NotNull(Obj("particles"));
		Assert.Equal(1, Obj("menubg").guiTexture.color.a);
		foreach (var (button, scene) in new[] { ("play_btn", "chapterselection"), ("settings_btn", "setting"), ("store_btn", "store") })
		{
			Boot("menupage");
			Run("wait 2.5", "tap " + button);
			Assert.Equal(scene, Scene);
		}
	}

	[Fact]
	public void PlayALevelAimShootReloadPause()
	{
		// With helprun cleared, the level must open paused until the help popup is tapped.
		Boot("level1", () => GameController.helprun = false);
		Assert.Contains("ads: banner shows", Log);
		Assert.True(GameController.gamePaused);
		Run("tap helppopup");
		Assert.False(GameController.gamePaused);
		// A press held only 0.2 s with no drag fires no arrow and sets the bow's wrongShoot flag
		// instead.
		Run("press 640 360", "wait 0.2", "release", "wait 0.5");
		Assert.Null(Obj("arr(Clone)"));
		Assert.True(Obj("bowarrow1").GetComponent<Animator>().GetBool("wrongShoot"));
		// Dragging from the centre toward the lower right moves MoveAim up and right of its start;
		// releasing fires a clone named arr(Clone).
		Run("press 640 360", "move 700 400", "wait 1", "release");
		Assert.True(Obj("MoveAim").transform.position.x > -42 && Obj("MoveAim").transform.position.y > 13);
		Assert.NotNull(Obj("arr(Clone)"));
		Assert.Equal("8", Text("arrowcount"));
		// The arrow count reads 8 right after the shot and drops to 7 only after the 2.6 s reload.
		Run("wait 2.6");
		Assert.Equal("7", Text("arrowcount"));
		// The level1 timer starts at 50. About 4.3 s of play (0.2 + 0.5 + 1 + 2.6) leaves 00:45 or
		// 00:46, hence the prefix check.
		Assert.StartsWith("00:4", Text("TimerText"));
		// The timer is read before pausing. Two seconds paused may advance it by at most one,
		// which shows the countdown stops while paused.
		int timer = GameController.timer;
		Run("tap PauseButton");
		Assert.True(GameController.gamePaused);
		Assert.Equal(0, AudioListener.volume);
		Run("wait 2", "tap closebtn");
		Assert.False(GameController.gamePaused);
		Assert.Equal(1, AudioListener.volume);
		Assert.InRange(GameController.timer, timer, timer + 1);
		Run("tap PauseButton", "tap resetbtn");
		// Boot prints one "scene: level1" line and the pause-menu reset prints the second. The
		// reload also brings the arrow count back to 8.
		Assert.Equal(2, Log.Split("scene: level1").Length - 1);
		Assert.Equal("8", Text("arrowcount"));
		Assert.False(GameController.gamePaused);
		Run("tap PauseButton", "tap homebtn");
		Assert.Equal("menuFOB", Scene);
	}

	[Fact]
	public void FruitAndTargetHitsScore()
	{
		Boot("level20");
		// A centre shot in level20 hits a jar: 500 points, one coin, one jar and a bottle-blast
		// effect.
		Shoot(1);
		Assert.Equal(500, GameController.score);
		Assert.Equal(1, GameController.coinsearned);
		Assert.Equal(1, GameController.num_jars);
		Assert.NotNull(Obj("bottleBlast_brown(Clone)"));
		// The aimed shot hits the target, worth 900 to 1000 points on top of the jar's 500.
		Run("press 640 360", "move 620 377", "wait 4", "release", "wait 0.7");
		Assert.Equal(1, GameController.num_targets);
		Assert.InRange(GameController.score - 500, 900, 1000);
		// The floating Score text shows the last hit's points, possibly one more. For example, a
		// total of 1450 means the target gave 950, so the text must read 950 or 951.
		Assert.InRange(int.Parse(Obj("Score").GetComponent<TextMesh>().text) - GameController.score + 500, 0, 1);
		Assert.True(Obj("targetstand0").GetComponent<Animator>().GetBool("FallDown"));
		// The arrow sticks in the target by becoming its child. Half a second later the target is
		// gone.
		Assert.Equal("target", Obj("arr(Clone)").transform.parent.gameObject.name);
		Run("wait 0.5");
		Assert.Null(Obj("target"));
	}

	[Fact]
	public void LevelCompletePageSavesAndOffersItsButtons()
	{
		Boot("level5");
		Shoot(5);
		string said = Shoot(1, "645 353") + Run("wait 2.5");
		Assert.Contains("rate dialog:", said);
		Assert.Equal("3000", Text("score_text"));
		Assert.Equal("3000", Text("coinsearned_text"));
		// The time bonus is 20 points per unit the timer is below 100. For example, a timer of 40
		// gives a bonus of 1200 and a total of 4200.
		int bonus = (100 - GameController.timer) * 20, total = 3000 + bonus;
		Assert.Equal(bonus.ToString(), Text("bonusscore_text"));
		Assert.Equal(total.ToString(), Text("totalscore_text"));
		Assert.Equal($"00:{GameController.timer:00}", Text("timeplayer_text"));
		Assert.Equal(total, Pref("archery2score"));
		Assert.Equal(3000, Pref("archery2money"));
		Assert.Equal(5, Pref("archery2locks"));
		Assert.Contains($"game services: score {total} submitted", said);
		Assert.Contains("ads: interstitial shows", said);
		Assert.Contains("social: feed post", Run("tap fbinvite"));
		// The first achievements tap is left unchecked, since it may only sign in to game
		// services; the second must show achievements.
		Run("tap achive");
		Assert.Contains("game services: achievements unlocked", Run("tap achive"));
		Assert.Contains("game services: leaderboard", Run("tap leader"));
		Run("tap nextbtn_texture");
		Assert.Equal("upgradeFOB", Scene);
		Assert.Equal(6, GameController.leveltoload);
	}

	[Fact]
	public void OutOfTimeFailPageBeepsAndTriesAgain()
	{
		Boot("level1");
		Run("wait 41");
		// The countdown from 50 reads 00:09 after 41 s, and the warning beep is then playing.
		Assert.Equal("00:09", Text("TimerText"));
		Assert.True(Obj("BeepControl").audio.isPlaying);
		// Ten more seconds run the clock out. The fail page replaces the beep with the levelfail
		// clip.
		Assert.Contains("level fail show page", Run("wait 10"));
		Assert.False(Obj("BeepControl").audio.isPlaying);
		Assert.Equal("levelfail", Obj("soundclipps").audio.clip.name);
		Assert.Contains("ads: interstitial shows", Run("wait 2"));
		Near(0.21f, Obj("lf_main").transform.position.x);
		Run("tap tryagnbtn");
		Assert.Equal(2, Log.Split("scene: level1").Length - 1);
		Assert.Equal("00:50", Text("TimerText"));
		Assert.False(GameController.gamePaused);
	}

	[Fact]
	public void BonusLevelStartsOnATapAndCompletesAfterItsTime()
	{
		Boot("level4");
		Assert.True(GameController.gamePaused);
		// The bonus level stays paused until the screen is tapped. One second later its jar is in
		// play.
		Run("tap 640 360", "wait 1");
		Assert.False(GameController.gamePaused);
		Assert.NotNull(Obj("jar"));
		Shoot(1);
		Assert.Equal(500, GameController.score);
		Run("wait 28");
		// The total equals the score here, so this completion page adds no time bonus.
		Assert.Equal("500", Text("score_text"));
		Assert.Equal("500", Text("totalscore_text"));
		Assert.Equal("1", Text("coinsearned_text"));
		Assert.Equal(500, Pref("archery2score"));
		Assert.Equal(500, Pref("archery2money"));
		Run("wait 1", "tap bonus_nextbtn");
		Assert.Equal("upgradeFOB", Scene);
		Assert.Equal(5, GameController.leveltoload);
	}

	[Fact]
	public void SceneryMovesAndSpawns()
	{
		Boot("level3");
		// The orange must drift right by at least one unit in a second without passing x -38.
		float x = Obj("orange").transform.position.x;
		Run("wait 1");
		Assert.InRange(Obj("orange").transform.position.x, x + 1, -38);
		Vector3 f = Obj("billboard").transform.forward;
		Near(-0.233f, f.x);
		Near(0, f.y);
		Boot("level5");
		Quaternion rope = Obj("rope").transform.rotation;
		Run("wait 0.5");
		Assert.NotEqual(rope, Obj("rope").transform.rotation);
		Boot("level6");
		Quaternion fan = Obj("fan").transform.rotation;
		Run("wait 0.5");
		Assert.NotEqual(fan, Obj("fan").transform.rotation);
		Boot("level7");
		Run("wait 1");
		// Engine.Objects is scanned because many objects share these names and Find returns only
		// the first match.
		var spawned = Engine.Objects.Where(o => o.name == "fruit" && o.transform.position.z == 30).ToList();
		Assert.True(spawned.Count >= 2);
		Assert.True(spawned.All(o => o.transform.position.x <= -20));
		Boot("level19");
		Run("wait 1.5");
		Assert.Equal(2, Engine.Objects.Count(o => o.name == "targetarrow(Clone)"));
	}

	[Fact]
	public void AdsShowOnThePagesAndSendAnalytics()
	{
		Boot("level6");
		Assert.Contains("AdmobAdListener - OnAdShown() Fired.", Log);
		Shoot(4);
		// Only the output of this two-second wait is checked, so the interstitial, its listener
		// line and both analytics events come after the four shots.
		string said = Run("wait 2");
		Assert.Contains("ads: interstitial shows", said);
		Assert.Contains("AdmobAdListener - OnPresentScreenInterstitial() Fired.", said);
		Assert.Contains("analytics: admobt / AdmobNeat OnPresentScreenInterstitial", said);
		Assert.Contains("analytics: admobt / AdmobNeat OnDismissScreenInterstitial", said);
	}

	[Fact]
	public void FpsCounterTogglesAndCameraTestSwitches()
	{
		Boot("level2");
		Run("wait 1.2");
		// Time.deltaTime is fixed at 1/60 in this engine, so after 1.2 s exactly one FPS label
		// reads in the sixties.
		Assert.Matches(@"^FPS : 6\d\.00$", Assert.Single(Engine.Labels));
		Run("key F1");
		Assert.Empty(Engine.Labels);
		Run("key F1");
		Assert.Single(Engine.Labels);
		Boot("helpFOB");
		Camera main = Obj("Main Camera").camera, other = Obj("Camera").camera;
		Assert.True(main.enabled && !other.enabled);
		// A centre tap on helpFOB swaps which of the two cameras is enabled, and a second tap
		// swaps them back.
		Run("tap 640 360");
		Assert.True(!main.enabled && other.enabled);
		Run("tap 640 360");
		Assert.True(main.enabled && !other.enabled);
	}
}
