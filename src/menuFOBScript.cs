/*
 * Builds an animated main menu from named GUITexture objects. Start sizes each piece as a fraction
 * of the screen, places it at a starting viewport position, and queues iTween moves, scales and
 * fades with staggered delays so the pieces enter one after another. The leaf and button pieces
 * are hidden as soon as their tweens are queued, and reactivate shows them again 1.1 s later.
 * Update turns a click into a scene load or a Play Games call, reading the pressed button's name
 * from ButtonTest.clickedObj and clearing it afterwards.
 */
using UnityEngine;


public class menuFOBScript : MonoBehaviour {
	/// <summary>
	/// Screen size in pixels, read once in Start; every pixelInset below is a fraction of it, so on
	/// 1280x720 title_fruit becomes 0.424*1280 ≈ 543 by 0.357*720 ≈ 257 pixels.
	/// </summary>
	private int SCREENWIDTH,SCREENHEIGHT;
	
	private GUITexture title_fruit;
	private GUITexture title_o;
	private GUITexture title_bow;
	
	private GUITexture leaf1;
	private GUITexture leaf2;
	private GUITexture centerBt;
	private GUITexture upgradeBtn;
	private GUITexture playBtn;
	private GUITexture settingBtn;
	private GUITexture moreBtn;
	private GUITexture storeBtn;
	private GUITexture helpBtn;
	private GUITexture leaderBtn;
	private GUITexture achievBtn;
	
	// Use this for initialization
	void Start () 
	{
		this.SCREENWIDTH = Screen.width;
		this.SCREENHEIGHT = Screen.height;
		
		// Each piece is looked up by its GameObject name, so a renamed scene object makes Find
		// return null and Start throw on the next line. Positions are viewport fractions from 0 to
		// 1, and z orders the GUI layers.
		this.title_fruit = GameObject.Find("title_fruit").guiTexture;
		this.title_fruit.pixelInset = new Rect(0,0,SCREENWIDTH*0.424f,SCREENHEIGHT*0.357f);
		this.title_fruit.transform.position = new Vector3(0.01f,1.0f, 10f);
		
		this.title_o = GameObject.Find("title_o").guiTexture;
		this.title_o.pixelInset = new Rect(0,0,SCREENWIDTH*0.152f,SCREENHEIGHT*0.282f);
		this.title_o.transform.position = new Vector3(0.06f,0.32f, 10f);
		// A negative localScale is taken off the pixelInset size in screen-size units, so the
		// letter starts almost invisible: on a 1000-pixel-wide screen its width is 152 - 150 = 2
		// pixels. The ScaleTo to 0 later grows it to its full pixelInset size.
		this.title_o.transform.localScale = new Vector3(-0.15f,-0.2f,1f);
		
		this.title_bow = GameObject.Find("title_bow").guiTexture;
		this.title_bow.pixelInset = new Rect(0,0,SCREENWIDTH*0.292f,SCREENHEIGHT*0.265f);
		this.title_bow.transform.position = new Vector3(-0.04f,0.46f, 10f);
		
		this.centerBt = GameObject.Find("center").guiTexture;
		this.centerBt.pixelInset = new Rect(0,0,SCREENWIDTH*0.139f,SCREENHEIGHT*0.634f);
		this.centerBt.transform.position = new Vector3(1.03f,0.15f, 2f);
		
		this.leaf1 = GameObject.Find("leaf1").guiTexture;
		this.leaf1.pixelInset = new Rect(0,0,SCREENWIDTH*0.076f,SCREENHEIGHT*0.237f);
		this.leaf1.transform.position = new Vector3(0.96f,0.56f, 1f);
		
		this.leaf2 = GameObject.Find("leaf2").guiTexture;
		this.leaf2.pixelInset = new Rect(0,0,SCREENWIDTH*0.068f,SCREENHEIGHT*0.15f);
		this.leaf2.transform.position = new Vector3(0.94f,0.58f, 1f);
		
		// The buttons start bunched near the center piece, around x 0.87 to 0.92, and the tweens
		// below fan them out to their final spots.
		this.helpBtn = GameObject.Find("help_lf").guiTexture;
		this.helpBtn.pixelInset = new Rect(0,0,SCREENWIDTH*0.133f,SCREENHEIGHT*0.236f);
		this.helpBtn.transform.position = new Vector3(0.9f,0.47f, 0f); 

		this.upgradeBtn = GameObject.Find("upgrade_lf").guiTexture;
		this.upgradeBtn.pixelInset = new Rect(0,0,SCREENWIDTH*0.198f,SCREENHEIGHT*0.192f);
		this.upgradeBtn.transform.position = new Vector3(0.88f,0.48f, 0f);
		
		this.playBtn = GameObject.Find("play_lf").guiTexture;
		this.playBtn.pixelInset = new Rect(0,0,SCREENWIDTH*0.185f,SCREENHEIGHT*0.149f);
		this.playBtn.transform.position = new Vector3(0.87f,0.45f, 0f); 
		
		this.storeBtn = GameObject.Find("store_lf").guiTexture;
		this.storeBtn.pixelInset = new Rect(0,0,SCREENWIDTH*0.177f,SCREENHEIGHT*0.176f);
		this.storeBtn.transform.position = new Vector3(0.87f,0.36f, 0f);
		
		this.settingBtn = GameObject.Find("settings_lf").guiTexture;
		this.settingBtn.pixelInset = new Rect(0,0,SCREENWIDTH*0.215f,SCREENHEIGHT*0.218f);
		this.settingBtn.transform.position = new Vector3(0.9f,0.3f, 0f);
		
		this.moreBtn = GameObject.Find("more_lf").guiTexture;
		this.moreBtn.pixelInset = new Rect(0,0,SCREENWIDTH*0.152f,SCREENHEIGHT*0.216f);
		this.moreBtn.transform.position = new Vector3(0.91f,0.25f, 0f); 

		this.leaderBtn = GameObject.Find("leader_lf").guiTexture;
		this.leaderBtn.pixelInset = new Rect(0,0,SCREENWIDTH*0.102f,SCREENHEIGHT*0.202f);
		this.leaderBtn.transform.position = new Vector3(0.92f,0.22f, 0f); 

		this.achievBtn = GameObject.Find("achiev_lf").guiTexture;
		this.achievBtn.pixelInset = new Rect(0,0,SCREENWIDTH*0.062f,SCREENHEIGHT*0.163f);
		this.achievBtn.transform.position = new Vector3(0.96f,0.2f, 0f);
		
		// The center piece slides in from x 1.03, past the right edge. After it, each tween starts
		// 0.1 s after the one before (0.4, 0.5 ... 1.3 s), so the leaves and buttons fan out in a
		// chain. easeOutBack overshoots slightly before settling.
		iTween.MoveTo(this.centerBt.gameObject, iTween.Hash("x",0.88,"time",1,"delay",0.1f,"easeType",iTween.EaseType.easeOutBack));
		iTween.MoveTo(this.leaf1.gameObject, iTween.Hash("x",0.94, "y",0.67, "time",0.5, "delay",0.4f,"easeType",iTween.EaseType.easeOutBack));   //dong 1
		iTween.MoveTo(this.leaf2.gameObject, iTween.Hash("x",0.9, "y",0.69,"time",0.5, "delay",0.5f,"easeType",iTween.EaseType.easeOutBack));
		iTween.MoveTo(this.helpBtn.gameObject, iTween.Hash("x",0.82,"y",0.61,"time",0.5, "delay",0.6f,"easeType",iTween.EaseType.easeOutBack));
		iTween.MoveTo(this.upgradeBtn.gameObject, iTween.Hash("x",0.73,"y",0.55, "time",0.5, "delay",0.7f,"easeType",iTween.EaseType.easeOutBack));   // dong2
		iTween.MoveTo(this.playBtn.gameObject, iTween.Hash("x",0.73,"y",0.46, "time",0.5, "delay",0.8f,"easeType",iTween.EaseType.easeOutBack));
		iTween.MoveTo(this.storeBtn.gameObject, iTween.Hash("x",0.74,"y",0.32, "time",0.5, "delay",0.9f,"easeType",iTween.EaseType.easeOutBack));  // dong3
		iTween.MoveTo(this.settingBtn.gameObject, iTween.Hash("x",0.73,"y",0.2, "time",0.5, "delay",1f,"easeType",iTween.EaseType.easeOutBack));
		iTween.MoveTo(this.moreBtn.gameObject, iTween.Hash("x",0.8,"y",0.13, "time",0.5, "delay",1.1f,"easeType",iTween.EaseType.easeOutBack));
		iTween.MoveTo(this.leaderBtn.gameObject, iTween.Hash("x",0.88,"y",0.1, "time",0.5, "delay",1.2f,"easeType",iTween.EaseType.easeOutBack));	// dong 4
		iTween.MoveTo(this.achievBtn.gameObject, iTween.Hash("x",0.94,"y",0.09, "time",0.5f, "delay",1.3f,"easeType",iTween.EaseType.easeOutBack));
		
		
		// The title sequence waits for the fan-out to finish. title_fruit drops from the top edge
		// at 2.5 s, the letter scales in at 2.6 s and fades at 2.7 s, and the bow slides and fades
		// in at 2.8 s.
		iTween.MoveTo(this.title_fruit.gameObject, iTween.Hash("x",0.04f,"y",0.58f, "time",0.75f, "delay",2.5f,"easeType",iTween.EaseType.easeOutExpo));
		
		iTween.ScaleTo(this.title_o.gameObject, iTween.Hash("x", 0f, "y",0f, "time",0.5f, "delay",2.6f));
		iTween.FadeTo(this.title_o.gameObject, iTween.Hash("alpha", 1f, "time",0.5f, "delay",2.7f));
		
		iTween.MoveTo(this.title_bow.gameObject, iTween.Hash("x",0.2f,"y", 0.46f, "time",0.5f, "delay",2.8f, "easeType",iTween.EaseType.easeOutBack));
		iTween.FadeTo(title_bow.gameObject, iTween.Hash("alpha", 1f, "time",0.5f, "delay",2.8f));
			
		// Hidden only after their tweens are queued.
		leaf1.gameObject.SetActive(false);
		leaf2.gameObject.SetActive(false);
		
		helpBtn.gameObject.SetActive(false);
		upgradeBtn.gameObject.SetActive(false);
		playBtn.gameObject.SetActive(false);
		storeBtn.gameObject.SetActive(false);
		settingBtn.gameObject.SetActive(false);
		moreBtn.gameObject.SetActive(false);
		leaderBtn.gameObject.SetActive(false);
		achievBtn.gameObject.SetActive(false);
		
		// 1.05 + 0.05 = 1.1 s, when the center piece's tween ends (0.1 s delay + 1 s time), so the
		// hidden pieces reappear once it has arrived.
		Invoke("reactivate", (1.05f+0.05f));
	}
	
	/// <summary>
	/// Re-enables the objects Start hid, and no others; the title and center pieces are untouched.
	/// </summary>
	void reactivate()
	{
		leaf1.gameObject.SetActive(true);
		leaf2.gameObject.SetActive(true);
		
		helpBtn.gameObject.SetActive(true);
		upgradeBtn.gameObject.SetActive(true);
		playBtn.gameObject.SetActive(true);
		storeBtn.gameObject.SetActive(true);
		settingBtn.gameObject.SetActive(true);
		moreBtn.gameObject.SetActive(true);
		leaderBtn.gameObject.SetActive(true);
		achievBtn.gameObject.SetActive(true);
	}
	
	void delayrunaction(){
		
	}
	
	// Update is called once per frame
	void Update () 
	{		
		// If any button is clicked
		if(Input.GetMouseButtonDown(0) && ButtonTest.clickedObj!=string.Empty)
		{
			// Every branch also requires WebViewTest.ismoreGamesShowing to be false, so clicks are
			// ignored while that view is up. The name is still cleared afterwards either way.
			// clickedObj holds one name, so at most one branch matches per click.
			if (ButtonTest.clickedObj == "help" && WebViewTest.ismoreGamesShowing == false) {
				// Helps...
				Application.LoadLevel ("helpFOB");
			}
			
			// help uses LoadLevel, which loads in the same frame; this and the other scenes use
			// LoadLevelAsync.
			if (ButtonTest.clickedObj == "upgrade" && WebViewTest.ismoreGamesShowing == false) {
				// Upgrades...
				Application.LoadLevelAsync ("upgradeFOB");
			}
		
			if (ButtonTest.clickedObj == "play" && WebViewTest.ismoreGamesShowing == false) {
				// Plays
				Application.LoadLevelAsync ("selectlevel_FOB");
			}
			
			if (ButtonTest.clickedObj == "store" && WebViewTest.ismoreGamesShowing == false) {
				// Stores
				Application.LoadLevelAsync ("storeFOB");
			}
			if (ButtonTest.clickedObj == "settings" && WebViewTest.ismoreGamesShowing == false) {
				// Settings
				Application.LoadLevelAsync ("settings_FOB");
			}
			if (ButtonTest.clickedObj == "moregames" && WebViewTest.ismoreGamesShowing == false) {
				//More Games
				{
					// Appends "_" and the current newgamename to the oldgames list, then sets
					// newgamename to "newgms". GetString returns an empty string for a missing
					// key, so on first use oldgames becomes just "_"; with oldgames "a" and
					// newgamename "b" it becomes "a_b".
					PlayerPrefs.SetString("oldgames", PlayerPrefs.GetString("oldgames")+"_"+PlayerPrefs.GetString("newgamename"));
					PlayerPrefs.SetString("newgamename", "newgms");
					gameConfigs.moreGames();
				}
			}
			
			// if leader board button is clicked...
			if(ButtonTest.clickedObj == "leaderboards" && WebViewTest.ismoreGamesShowing == false)
			{
				// While signed out, a tap only starts sign-in; the board GSConfig.LB_1 opens on a
				// later tap once isSignedIn returns true.
				if(!PlayGameServices.isSignedIn()){
					Debug.Log("--------- call to playGameServices authenticate--------");
					PlayGameServices.authenticate();
				}else{
					Debug.Log("---------call to  playGameServices showLeaderboard--------");
					PlayGameServices.showLeaderboard(GSConfig.LB_1);
				}
			}

			// if achivement button is clicked...
			if(ButtonTest.clickedObj == "achievements" && WebViewTest.ismoreGamesShowing == false)
			{
				// Same sign-in-first rule as the leaderboard branch.
				if(!PlayGameServices.isSignedIn()){
					Debug.Log("--------- call to playGameServices authenticate--------");
					PlayGameServices.authenticate();
				}else{
					Debug.Log("---------call to  playGameServices showAchievements--------");
					PlayGameServices.showAchievements();
				}
			}
			
			// Resets to clickedObj
			ButtonTest.clickedObj = string.Empty;
		}
	}
	
}
