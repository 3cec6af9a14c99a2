// Stand-in for the game's Unity scenes: each builder lays out the named objects the scripts look up,
// with the components and inspector values they need; blank placeholders, no art.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	static bool registered;
	/// <summary>
	/// Set when a scene was built; the Player then runs its first frame before taking input.
	/// </summary>
	public static bool fresh;
	static readonly string[] fruitNames = { "apple", "watermelon", "pear", "pineapple", "pumpkin", "jack", "fruit", "orange" };
	/// <summary>
	/// Fruit a level needs hit, from StatusCheck (bonus levels 4, 8, 16 are timed instead).
	/// </summary>
	static readonly int[] goals = { 0, 4, 5, 7, 0, 6, 4, 7, 0, 8, 6, 11, 4, 8, 10, 12, 0, 8, 6, 15, 9 };

	public static void Register()
	{
		if (registered) return;
		registered = true;
		Add("menuFOB", MenuFOB);
		Add("selectlevel_FOB", SelectLevel);
		Add("upgradeFOB", Upgrade);
		Add("storeFOB", Store);
		Add("settings_FOB", SettingsFOB);
		Add("helpFOB", Help);
		Add("menupage", MenuPage);
		Add("setting", Setting);
		Add("chapterselection", () => Cam("Main Camera", Vector3.zero, true));
		Add("store", () => Cam("Main Camera", Vector3.zero, true));
		for (int n = 1; n <= 20; n++)
		{
			int level = n;
			Add("level" + n, () => Level(level));
		}
		Engine.Build(() =>
		{
			GameObject arr = Obj("arr");
			arr.AddComponent<Rigidbody>().isKinematic = true;
			arr.AddComponent<SphereCollider>().radius = 0.15f;
			// Unity cannot add a bare Renderer, since that class is abstract; this stub adds one
			// anyway, with nothing to draw.
			arr.AddComponent<Renderer>();
			Engine.Prefab(arr);
			GameObject blast = Obj("bottleBlast_brown");
			blast.AddComponent<ParticleSystem>();
			Engine.Prefab(blast);
			GameObject jar = Obj("jar");
			jar.AddComponent<Renderer>();
			Fruit("fruit", Vector3.zero, jar);
			Engine.Prefab(jar);
			Engine.Prefab(Target("targetarrow", Vector3.zero));
		});
	}

	static void Add(string name, Action build) { Engine.AddScene(name, () => { fresh = true; build(); }); }

	// ---- helpers ----

	static GameObject Obj(string name, GameObject parent = null, Vector3 at = default)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = at;
		return go;
	}

	/// <summary>
	/// A GUI texture as Unity makes one: scale 0, so the pixel inset alone sizes it.
	/// </summary>
	static GUITexture Tex(string name, GameObject parent = null, float alpha = 1)
	{
		GUITexture t = Obj(name, parent).AddComponent<GUITexture>();
		t.transform.localScale = new Vector3(0, 0, 1);
		t.color = new Color(1, 1, 1, alpha);
		return t;
	}

	static GUITexture[] Texs(params string[] names) { return names.Select(n => Tex(n)).ToArray(); }

	static GUIText Text(string name) { return Obj(name).AddComponent<GUIText>(); }

	/// <summary>
	/// A texture parked where the script hides it until it shows it.
	/// </summary>
	static GUITexture Parked(string name, float x, float y) { GUITexture t = Tex(name); t.transform.position = new Vector3(x, y, 0); return t; }

	static AudioSource Sound(GameObject go, bool loop = false) { AudioSource a = go.AddComponent<AudioSource>(); a.loop = loop; return a; }

	static T Script<T>(string name, bool withSound = false) where T : MonoBehaviour, new()
	{
		GameObject go = Obj(name);
		if (withSound) Sound(go);
		return go.AddComponent<T>();
	}

	static Camera Cam(string name, Vector3 at, bool main)
	{
		GameObject go = Obj(name, null, at);
		if (main) go.tag = "MainCamera";
		return go.AddComponent<Camera>();
	}

	static void ClickSound() { Script<ButtonClickSoundScript>("buttonclick", true).clicksound = new AudioClip("click"); }

	static GameObject Fruit(string name, Vector3 at, GameObject parent = null)
	{
		GameObject f = Obj(name, parent, at);
		f.AddComponent<SphereCollider>().radius = 1;
		f.AddComponent<Renderer>();
		f.AddComponent<bottleBlastScript>();
		return f;
	}

	/// <summary>
	/// A target on a stand that falls (Animator, FallDown) with the camera point beside it.
	/// </summary>
	static GameObject Target(string name, Vector3 at)
	{
		GameObject stand = Obj(name, null, at);
		// In Unity an animator controller is an asset made in the editor; here its states and
		// triggered transitions are set in code, and only the moves added here exist.
		RuntimeAnimatorController c = new RuntimeAnimatorController("Base Layer.standing");
		c.AddTransition("Base Layer.standing", "Base Layer.fallDown", "FallDown");
		stand.AddComponent<Animator>().runtimeAnimatorController = c;
		GameObject target = Obj("target", stand);
		target.AddComponent<SphereCollider>().radius = 1.5f;
		target.AddComponent<Renderer>();
		target.AddComponent<TargetAimScript>();
		Obj("campoint", stand, new Vector3(0, 2, -8));
		return stand;
	}

	// ---- menus ----

	static void MenuFOB()
	{
		Camera cam = Cam("Main Camera", Vector3.zero, true);
		Texs("title_fruit", "title_o", "title_bow", "center", "leaf1", "leaf2", "help_lf", "upgrade_lf", "play_lf", "store_lf", "settings_lf", "more_lf", "leader_lf", "achiev_lf");
		Script<menuFOBScript>("menuFOB");
		Script<MenuSounds>("menusounds", true).menusdloop = new AudioClip("menuloop");
		// The tap areas sit under the centres of the buttons' final places.
		string[] cubes = { "HelpCube", "UpgradeCube", "PlayCube", "StoreCube", "SettingsCube", "MoreCube", "LeaderCube", "AchievCube" };
		float[,] at = { { 0.8865f, 0.728f }, { 0.829f, 0.646f }, { 0.8225f, 0.5345f }, { 0.8285f, 0.408f }, { 0.8375f, 0.309f }, { 0.876f, 0.238f }, { 0.931f, 0.201f }, { 0.971f, 0.1715f } };
		for (int i = 0; i < cubes.Length; i++)
		{
			// These places are computed, not laid out by hand: each cube goes 10 units along the
			// camera ray through its screen fraction, so the tap areas move with the screen size.
			GameObject cube = Obj(cubes[i], null, cam.ScreenPointToRay(new Vector3(at[i, 0] * Screen.width, at[i, 1] * Screen.height, 0)).GetPoint(10));
			cube.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.6f);
			cube.AddComponent<ButtonTest>();
		}
	}

	static void SelectLevel()
	{
		Cam("Main Camera", Vector3.zero, true);
		ClickSound();
		Texs("lock", "blackbg", "selv_bg", "selv_back", "selv_next", "selv_home");
		SelectLevel_FOB s = Script<SelectLevel_FOB>("selectlevel");
		for (int i = 1; i <= 10; i++) s.iconssyms.Add(Tex("icon" + i));
	}

	static void Upgrade()
	{
		Cam("Main Camera", Vector3.zero, true);
		ClickSound();
		Texs("upgradeBG", "nextFOB", "backFOB", "availableMoneyFOB", "statusBOXFOB", "homeFOB", "continueFOB", "storeFOB", "blackbg", "loadingpage");
		Text("money");
		Text("bowcost");
		Text("statustext");
		bowupgradeScriptFOB s = Script<bowupgradeScriptFOB>("upgrade");
		for (int i = 1; i <= 5; i++) s.bows.Add(Tex("bow" + i));
	}

	static void Store()
	{
		Cam("Main Camera", Vector3.zero, true);
		Texs("blackbg", "storebg", "nextFOB", "backFOB", "homebtn", "moregames_btn", "buybtn", "noadds", "unlockbows", "unlocklevels");
		Script<StoreScript>("store");
	}

	static void SettingsFOB()
	{
		Cam("Main Camera", Vector3.zero, true);
		settingsController_FOB s = Script<settingsController_FOB>("settings");
		s.set_bg = Tex("set_bg");
		s.backbtn = Tex("backbtn");
		s.resetbtn = Tex("resetbtn");
		s.soundoff = Tex("soundoff");
		s.soundon = Tex("soundon");
		s.blackbg = Tex("blackbg", null, 0.5f);
		s.popupbg = Parked("popupbg", -2.27f, 0.26f);
		s.yesbtn = Parked("yesbtn", -2.37f, 0.33f);
		s.nobtn = Parked("nobtn", -2.52f, 0.33f);
		s.resetpopbg = Tex("resetpopbg", null, 0.5f);
	}

	static void Setting()
	{
		Cam("Main Camera", Vector3.zero, true);
		Texs("resetbtn", "popupbg", "yesbtn", "nobtn", "soundoff", "soundon");
		Tex("lc_bg_black", null, 0.5f);
		settingsController s = Script<settingsController>("settings");
		s.bg = Tex("bg", null, 0);
		s.title = Tex("title");
		s.glow = Tex("glow", null, 0);
		s.bookbg = Tex("bookbg", null, 0);
		s.bribevia_title = Tex("bribevia_title");
		s.copyrights = Tex("copyrights");
		s.backbtn = Tex("backbtn");
		s.fb = Tex("fb");
	}

	static void Help()
	{
		Cam("Main Camera", Vector3.zero, true);
		Cam("Camera", new Vector3(0, 5, -5), false);
		Texs("blackbg", "helppopup", "homeFOB");
		Script<helpScript>("help");
		Script<testing>("testing");
	}

	static void MenuPage()
	{
		Cam("Main Camera", Vector3.zero, true);
		Texs("menubg", "title_archery", "title_3d", "play_glow", "play_btn", "settings_btn", "moregames_btn", "store_btn", "leader", "achive");
		GameObject particles = Obj("particles");
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<Renderer>();
		particles.SetActive(false);
		Script<MenuScript>("menu").particles = particles.GetComponent<ParticleSystem>();
	}

	// ---- levels ----

	/// <summary>
	/// Camera at (-42, 13, -10) looking down +z, the bow and held arrow in front of it; fruit for
	/// the level's goal, the first five one behind another in the straight line of fire.
	/// </summary>
	static void Level(int n)
	{
		bool bonus = n == 4 || n == 8 || n == 16;
		Camera cam = Cam("Main Camera", new Vector3(-42, 13, -10), true);
		Obj("targetPoint", cam.gameObject, new Vector3(0, 0, 100));
		GameObject bow = Obj("bowarrow1", cam.gameObject, new Vector3(0, 0, 1));
		RuntimeAnimatorController c = new RuntimeAnimatorController("Base Layer.idle");
		c.AddTransition("Base Layer.idle", "Base Layer.bowPull", "handUp");
		c.AddTransition("Base Layer.bowPull", "Base Layer.idle", "wrongShoot");
		c.AddTransition("Base Layer.bowPull", "Base Layer.bowShaking", null, 0.5f);
		c.AddTransition("Base Layer.bowShaking", "Base Layer.handDownAnim", "handDown");
		c.AddTransition("Base Layer.bowShaking", "Base Layer.idle", "wrongShoot");
		c.AddTransition("Base Layer.handDownAnim", "Base Layer.idle", "makeReady");
		bow.AddComponent<Animator>().runtimeAnimatorController = c;
		BowSwitcher switcher = bow.AddComponent<BowSwitcher>();
		for (int i = 1; i <= 5; i++)
		{
			GameObject model = Obj("bow" + i, bow);
			model.AddComponent<Renderer>();
			switcher.bowModels.Add(model);
		}
		Obj("arr", bow, new Vector3(0, 0, 0.5f)).AddComponent<Renderer>();
		Obj("MoveAim");

		soundcontroller sc = Script<soundcontroller>("soundclipps", true);
		sc.levelcompletesound = new AudioClip("levelcomplete");
		sc.levelfailsound = new AudioClip("levelfail");
		sc.bowpullsound = new AudioClip("bowpull");
		sc.bowreleasesound = new AudioClip("bowrelease");
		sc.arrowhitsound = new AudioClip("arrowhit");
		GameObject bg = Obj("soundbg");
		Sound(bg, true);
		bg.AddComponent<soundcontrollerBG>().soundbg = new AudioClip("background");
		Script<beepcontrol>("BeepControl", true).beepsound = new AudioClip("beep");

		GameObject game = Obj("GameController");
		game.AddComponent<GameController>();
		game.AddComponent<StatusCheck>();
		game.AddComponent<FpsCounter>();

		Texs("PauseButton", "PauseBg", "closebtn", "homebtn", "resetbtn", "moregamesbtn", "timebg", "arrowcountimg", "store_btn");
		Text("TimerText");
		Text("arrowcount");
		if (n == 1) Tex("helppopup");
		GameObject clip = Obj("ScoreClip");
		clip.AddComponent<Renderer>();
		Obj("Score", clip).AddComponent<TextMesh>();

		GameObject fail = Obj("levelfail");
		fail.AddComponent<LevelFailScript>();
		Tex("home_btn", fail);
		Tex("lf_bg_black", null, 0);
		Texs("lf_main", "tryagnbtn", "moregameslf");

		if (bonus)
		{
			GameObject popup = Obj("bonuspopup");
			Tex("bonus_popup", popup, 0);
			popup.AddComponent<bonusPopupScript>();
			GameObject done = Obj("bonuscomplete");
			Tex("lc_bg_black", done, 0);
			Tex("bonus_lc_bg", done);
			Tex("bonus_nextbtn", done);
			done.AddComponent<BonusLevelComplete>();
			Text("score_text");
			Text("totalscore_text");
			Text("coinsearned_text");
			Obj("jarspawner", null, new Vector3(-42, 12.9f, 20)).AddComponent<GenerateJarScript>();
		}
		else
		{
			Tex("lc_bg_black", null, 0);
			GameObject done = Obj("levelcomplete");
			Tex("home_btn", done);
			done.AddComponent<levelcompleteScript>();
			Texs("nextbtn_texture", "fbinvite", "moregames_btn", "lc_main", "achive", "leader");
			foreach (string t in new[] { "score_text", "bonusscore_text", "totalscore_text", "timeplayer_text", "coinsearned_text" }) Text(t);
		}

		for (int i = 0; i < goals[n]; i++)
		{
			// Straight shots fly at 80 units a second from the held arrow and drop under gravity.
			float d = 12 + 4 * i;
			// The first five fruit are placed on that flight path: the held arrow starts at z -8.5
			// (camera -10, bow +1, arrow +0.5), so z is d - 8.5; for i = 0, d = 12, the flight
			// takes 0.15 s and the drop is 4.905 × 0.0225 ≈ 0.11, giving (-42, 12.89, 3.5); later
			// fruit go on a ring of radius 5 by 3 at z 26.
			Vector3 at = i < 5 ? new Vector3(-42, 13 - 4.905f * (d / 80) * (d / 80), d - 8.5f)
				: new Vector3(-42 + 5 * (float)Math.Cos(i), 13 + 3 * (float)Math.Sin(i), 26);
			Fruit(fruitNames[i % fruitNames.Length], at);
		}
		Scenery(n);

		GameObject board = Obj("billboard", null, new Vector3(-30, 14, 40));
		board.AddComponent<Renderer>();
		board.AddComponent<BillboardLaub>();
		GameObject wall = Obj("backstop", null, new Vector3(-42, 13, 60));
		wall.AddComponent<BoxCollider>().size = new Vector3(200, 200, 1);
		wall.AddComponent<Renderer>();
		wall.AddComponent<GarbageCollision>();
	}

	/// <summary>
	/// Moving fruit, a swinging rope jar, a fan, the spawners and the targets, spread over levels.
	/// </summary>
	static void Scenery(int n)
	{
		if (n == 3)
		{
			MovingObjScript m = Fruit("orange", new Vector3(-46, 16, 30)).AddComponent<MovingObjScript>();
			m.startx = -46;
			m.endx = -38;
			m.speed = 2;
		}
		if (n == 5)
		{
			GameObject rope = Obj("rope", null, new Vector3(-36, 20, 24));
			rope.AddComponent<RopeJarAnimScript>();
			Fruit("pear", new Vector3(0, -4, 0), rope);
		}
		if (n == 6)
		{
			GameObject fan = Fruit("fan", new Vector3(-48, 10, 30));
			fan.AddComponent<fanRotatScript>().axis = "z";
		}
		if (n == 7)
		{
			GenerateJarScript_1side s = Obj("fruitspawner", null, new Vector3(-20, 16, 30)).AddComponent<GenerateJarScript_1side>();
			s.rightside = true;
			s.obj1 = Engine.Prefab(Fruit("sidefruit1", Vector3.zero));
			s.obj2 = Engine.Prefab(Fruit("sidefruit2", Vector3.zero));
		}
		if (n == 19) Obj("targetspawner", null, new Vector3(-30, 14, 34)).AddComponent<generateCanonScript>();
		int targets = n == 18 ? 6 : n == 20 ? 1 : 0;
		for (int i = 0; i < targets; i++) Target("targetstand" + i, new Vector3(-50 + 3.2f * i, 18, 40));
	}
}
