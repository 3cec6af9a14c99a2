/*
 * Builds and runs the level-complete screen. Start finds each GUIText and GUITexture, sizes it
 * from the screen and parks it outside the visible viewport. showPage, reached through the static
 * me reference, pauses the game, slides everything in with staggered tweens, banks the level's
 * score, saves progress, and schedules the leaderboard submit and follow-up actions. Update then
 * turns taps on the shown buttons into scene loads or Play Games calls, but only after showPage
 * has set pageenabled.
 */
using UnityEngine;

public class levelcompleteScript : MonoBehaviour {
    /// <summary>
    /// This is set in Start, so callers must not reach showPage through it before this object has
    /// started.
    /// </summary>
    public static levelcompleteScript me;

	GUITexture background, blackbg;
	GUITexture next_btn, fbinvite, home_btn, moregames_btn, store_btn;

	bool pageenabled;

	GUIText score_t, bonus_t, total_t, time_t, coins_t;

	bool scoreonce;
	GUITexture achievements, leaderboards;

	void Start () {
		me = this;
		scoreonce = false;

		score_t = GameObject.Find ("score_text").guiText;
		// GUIText and GUITexture positions are in viewport units where 0 to 1 spans the screen.
		// The negative y values here, and the y of 1.5 used for the background, keep items out of
		// sight until showPage moves them in.
		score_t.transform.position = new Vector3(0.55f, -1.555f, 3);
		// Fonts scale with screen height: a 1080-pixel-tall screen gives CeilToInt(54) = 54.
		score_t.fontSize = Mathf.CeilToInt(Screen.height * 0.05f);

		bonus_t = GameObject.Find ("bonusscore_text").guiText;
		bonus_t.transform.position = new Vector3(0.55f, -1.51f, 3);
		bonus_t.fontSize = Mathf.CeilToInt(Screen.height * 0.05f);

		total_t = GameObject.Find ("totalscore_text").guiText;
		total_t.transform.position = new Vector3(0.55f, -1.46f, 3);
		total_t.fontSize = Mathf.CeilToInt(Screen.height * 0.05f);

		time_t = GameObject.Find ("timeplayer_text").guiText;
		time_t.transform.position = new Vector3(0.55f, -1.645f, 3);
		time_t.fontSize = Mathf.CeilToInt(Screen.height * 0.05f);

		coins_t = GameObject.Find ("coinsearned_text").guiText;
		coins_t.transform.position = new Vector3(0.55f, -1.6f, 3);
		coins_t.fontSize = Mathf.CeilToInt(Screen.height * 0.05f);


		next_btn = GameObject.Find("nextbtn_texture").guiTexture;
		// Button sizes come from screen width and stay square, so on a 1920-pixel-wide screen this
		// inset is 163.2 by 163.2 pixels.
		next_btn.pixelInset = new Rect(0,0,Screen.width * 0.085f, Screen.width * 0.085f);
		next_btn.transform.position = new Vector3(0.41f, -1.22f, 2);

		fbinvite = GameObject.Find("fbinvite").guiTexture;
		fbinvite.pixelInset = new Rect(0,0, Screen.width * 0.2f, Screen.width * 0.05f);
		fbinvite.transform.position = new Vector3(0.42f, -1.31f, 2);

		home_btn = transform.FindChild("home_btn").guiTexture;
		home_btn.pixelInset = new Rect(0,0, Screen.width * 0.085f, Screen.width * 0.085f);
		home_btn.transform.position = new Vector3(0.34f, -1.1f, 2);

		moregames_btn = GameObject.Find ("moregames_btn").guiTexture;
		moregames_btn.pixelInset = new Rect(0,0, Screen.width * 0.08f, Screen.width * 0.08f);
		moregames_btn.transform.position = new Vector3(0.63f, -1.1f, 2);

		store_btn = GameObject.Find ("store_btn").guiTexture;
		// The store button starts with a full-width inset, and showPage shrinks it to six percent
		// of the width before sliding it in.
		store_btn.pixelInset = new Rect(0,0,Screen.width,Screen.width);
		store_btn.transform.position = new Vector3 (0.62f, -1.8f,2);

		blackbg = GameObject.Find ("lc_bg_black").guiTexture;
		// A full-screen dark layer at z 1 sits beneath the buttons at z 2, since GUI elements with
		// higher z draw on top. showPage fades it to half alpha.
		blackbg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		blackbg.transform.position = new Vector3 (0, 0, 1);
		
		background = GameObject.Find ("lc_main").guiTexture;
		background.pixelInset = new Rect(0,0,Screen.width * 0.7f, Screen.height * 0.99f);
		background.transform.position = new Vector3(0.17f, 1.5f,1.2f);

		achievements = GameObject.Find ("achive").guiTexture;
		achievements.pixelInset = new Rect(0,0, Screen.width * 0.06f, Screen.width * 0.06f);
		achievements.transform.position = new Vector3(0.63f, -1.33f, 2);

		leaderboards = GameObject.Find ("leader").guiTexture;
		leaderboards.pixelInset = new Rect(0,0, Screen.width * 0.06f, Screen.width * 0.06f);
		leaderboards.transform.position = new Vector3(0.36f, -1.19f, 2);

        GSConfig.checkAchievments();
	}

	/// <summary>
	/// Tween delays run from 0.5 to 2.1 seconds, so the elements arrive one after another in the
	/// order written.
	/// </summary>
	public void showPage()
	{
		GameController.gamePaused = true;


		iTween.FadeTo(blackbg.gameObject, iTween.Hash("alpha", 0.5f, "time", 1));
		

		iTween.MoveTo(background.gameObject, iTween.Hash("y", 0.03f, "time", 1));



		// The next button slides in only below level 12; from 12 up it stays parked below the
		// screen.
		if(GameController.currentLevel < 12)
		{
			iTween.MoveTo(next_btn.gameObject, iTween.Hash("x", 0.475f, "y", 0.05f, "time", 0.8, 
		                                                              "delay", 0.5f,"easeType", "easeOutBack"));
		}

		store_btn.pixelInset = new Rect (0, 0, Screen.width * .06f, Screen.width * 0.06f);

		iTween.MoveTo(fbinvite.gameObject, iTween.Hash("x", 0.43f, "y", 0.23f, "time", 0.8, 
		                                                             "delay", 0.8f,"easeType", "easeOutBack"));

		iTween.MoveTo(home_btn.gameObject, iTween.Hash("x", 0.34f, "y", 0.11f, "time", 0.8f , 
		                                                              "delay", 1f,"easeType", "easeOutBack"));

		iTween.MoveTo(moregames_btn.gameObject, iTween.Hash("x", 0.63f, "y", 0.12f, "time", 0.8f, 
		                                                                    "delay", 1.2f, "easeType", "easeOutBack"));

		iTween.MoveTo(store_btn.gameObject, iTween.Hash("x", 0.89f, "y", 0.04f, "time", 0.8f, 
		                                                               "delay", 1.3f, "easeType", "easeOutBack"));
		

		iTween.MoveTo(achievements.gameObject, iTween.Hash("x", 0.13f, "y", 0.03f, "time", 0.8f, 
		                                                                     "delay", 1.5f, "easeType", "easeOutBack"));

		
		iTween.MoveTo(leaderboards.gameObject, iTween.Hash("x", 0.05f, "y", 0.03f, "time", 0.8f, 
		                                                                   "delay", 1.7f, "easeType", "easeOutBack"));


		iTween.MoveTo(time_t.gameObject, iTween.Hash("x", 0.5f, "y", 0.695f, "time", 0.8f, 
		                                                               "delay", 1.7f, "easeType", "easeOutBack"));
		

		iTween.MoveTo(score_t.gameObject, iTween.Hash("x", 0.61f, "y", 0.56f, "time", 0.8f, 
		                                                                   "delay", 1.8f, "easeType", "easeOutBack"));


		iTween.MoveTo(bonus_t.gameObject, iTween.Hash("x", 0.4f, "y", 0.4f, "time", 0.8f, 
		                                                                     "delay", 1.9f, "easeType", "easeOutBack"));
		

		iTween.MoveTo(total_t.gameObject, iTween.Hash("x", 0.61f, "y", 0.4f, "time", 0.8f, 
		                                                                 "delay", 2f, "easeType", "easeOutBack"));

		iTween.MoveTo(coins_t.gameObject, iTween.Hash("x", 0.4f, "y", 0.56f, "time", 0.8f, 
		                                                                      "delay", 2.1f, "easeType", "easeOutBack"));

		pageenabled = true;

		// scoreonce keeps repeated showPage calls from adding the same level to the saved totals
		// twice. The total takes score plus bonus, while spendable money takes the score alone: a
		// score of 1200 and a bonus of 300 add 1500 to totalscore and 1200 to moneyavailable.
		if(!scoreonce)
		{
			GameController.totalscore += GameController.score + GameController.bonusscore;

			GameController.moneyavailable += GameController.score;

			PlayerPrefs.SetInt("archery2score", GameController.totalscore);

			PlayerPrefs.SetInt("archery2money", GameController.moneyavailable);

			scoreonce = true;
		}



		// This shows minutes and seconds from the timer, each padded to two digits, so a timer of
		// 75 shows 01:15.
		time_t.text = string.Format("{0:00}:{1:00}", GameController.timer / 60, GameController.timer % 60);
		score_t.text = GameController.score.ToString();
		bonus_t.text = GameController.bonusscore.ToString();
		total_t.text = GameController.totalscore.ToString ();
		coins_t.text = GameController.score.ToString();

		print ("trace currentlevel:" + GameController.currentLevel);
		// Unlock progress only ever rises: the stored value is replaced by the level's target when
		// it is no higher. Finishing level 10 with 6 stored writes 9, but with 12 stored it leaves
		// the value alone. The targets follow the listed pairs rather than level plus one, and
		// levels 4, 8, 12 and 16, and anything from 20 up, write nothing.
		int unlocked = PlayerPrefs.GetInt("archery2locks");
		if (GameController.currentLevel == 1) {
			if (unlocked <= 2)
				PlayerPrefs.SetInt("archery2locks", 2);
		}
		if (GameController.currentLevel == 2) {
			if (unlocked <= 3)
				PlayerPrefs.SetInt("archery2locks", 3);
		}
		if (GameController.currentLevel == 3) {
			if (unlocked <= 4)
				PlayerPrefs.SetInt("archery2locks", 4);
		}
		if (GameController.currentLevel == 5) {
			if (unlocked <= 5)
				PlayerPrefs.SetInt("archery2locks", 5);
		}
		if (GameController.currentLevel == 6) {
			if (unlocked <= 6)
					PlayerPrefs.SetInt ("archery2locks", 6);
				}
		if (GameController.currentLevel == 7) {
			if (unlocked <= 7)
				PlayerPrefs.SetInt("archery2locks", 7);
		}
		if (GameController.currentLevel == 9) {
			if (unlocked <= 8)
				PlayerPrefs.SetInt("archery2locks", 8);
		}
		if (GameController.currentLevel == 10) {
			if (unlocked <= 9)
				PlayerPrefs.SetInt("archery2locks", 9);
		}
		if (GameController.currentLevel == 11) {
			if (unlocked <= 10)
				PlayerPrefs.SetInt("archery2locks", 10);
		}
		if (GameController.currentLevel == 13) {
			if (unlocked <= 11)
				PlayerPrefs.SetInt("archery2locks", 11);
		}
		if (GameController.currentLevel == 14) {
			if (unlocked <= 12)
				PlayerPrefs.SetInt("archery2locks", 12);
		}
		if (GameController.currentLevel == 15) {
			if (unlocked <= 13)
				PlayerPrefs.SetInt("archery2locks", 13);
		}
		if (GameController.currentLevel == 17) {
			if (unlocked <= 14)
				PlayerPrefs.SetInt("archery2locks", 14);
		}
		if (GameController.currentLevel == 18) {
			if (unlocked <= 15)
				PlayerPrefs.SetInt("archery2locks", 15);
		}
		if (GameController.currentLevel == 19) {
			if (unlocked <= 16)
				PlayerPrefs.SetInt("archery2locks", 16);
		}
	
		// Invoke delays by method name. The leaderboard gets totalscore after half a second, and
		// gameConfigs.mee.runActions for the level-complete page runs after two seconds.
		Invoke ("delayrunaction", 2);
		Invoke ("delayAchievements", 0.5f);
	
        GSConfig.checkAchievments();
        // Rating prompts appear only after finishing levels 3, 5 and 7.
        if(GameController.currentLevel == 3){
            RateMe.askToRate(gameConfigs.APP_ID, "Congratulations..! You have cleared 3rd level!", 
                             "Love FRUIT O BOW 3D  ? Rate it Five star to support free updates.", "Rate it", "No Thanks", null);
		}
		
        if(GameController.currentLevel == 5){
            RateMe.askToRate(gameConfigs.APP_ID, string.Empty, 
                             "Would you like to rate FRUIT O BOW 3D  and possibly give some feedback ? By Giving us constructive feedback you help us create the best possible experience for our users.", 
                             "Rate it", "No Thanks", null);
		}
		
		if (GameController.currentLevel == 7) {
            RateMe.askToRate(gameConfigs.APP_ID, string.Empty, "Please rate FRUIT O BOW 3D  and Play Next Level!", "Rate it", "No Thanks", null);
		}
	}
	void delayAchievements()
	{
		PlayGameServices.submitScore(GSConfig.LB_1, GameController.totalscore);
	}
	void delayrunaction()
	{
        Debug.Log("-------- call run actions from level complete screen --------");
		gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, GameController.currentLevel);
	}

	/// <summary>
	/// Clicks are ignored until showPage has run, and every button also needs
	/// WebViewTest.ismoreGamesShowing to be false. GetScreenRect and Input.mousePosition both use
	/// pixel coordinates from the bottom-left, so they compare directly.
	/// </summary>
	void Update () {


		if (pageenabled) 
		{

			if(Input.GetMouseButtonDown(0))
			{
				if(next_btn.GetScreenRect().Contains(Input.mousePosition) && !WebViewTest.ismoreGamesShowing)
				{

					Application.LoadLevel("upgradeFOB");
					// The next level number is passed on through the static
					// GameController.leveltoload, set to the current level plus one.
					GameController.leveltoload = GameController.currentLevel + 1;
					
					
				}
				if(home_btn.GetScreenRect().Contains(Input.mousePosition) && !WebViewTest.ismoreGamesShowing)
				{
					
					Application.LoadLevel("menuFOB");
				}


				if (store_btn.GetScreenRect().Contains(Input.mousePosition) && !WebViewTest.ismoreGamesShowing) 
				{
					Application.LoadLevelAsync("storeFOB");
				}

				if (fbinvite.GetScreenRect().Contains(Input.mousePosition) && !WebViewTest.ismoreGamesShowing) 
				{
					Debug.Log("------ fbInvite click -------");
					gameConfigs.postOnFacebook();
				}
			

				if(achievements.GetScreenRect().Contains(Input.mousePosition)  && !WebViewTest.ismoreGamesShowing)
				{
					// When the player is not signed in, a tap only starts sign-in, and a later tap
					// opens the list.
					if (!PlayGameServices.isSignedIn())
					{
						PlayGameServices.authenticate();
					}
					else
					{
						PlayGameServices.showAchievements();
					}
				}
				if(leaderboards.GetScreenRect().Contains(Input.mousePosition)  && !WebViewTest.ismoreGamesShowing)
				{
					if (!PlayGameServices.isSignedIn())
					{
						PlayGameServices.authenticate();
					}
					else
					{
						PlayGameServices.showLeaderboard(GSConfig.LB_1, GPGLeaderboardTimeScope.AllTime);	
					}
				}



			}
		}
	}
}
