/*
 * Runs an animated title menu. Start fades in a full-screen background, slides the two title
 * pieces in from opposite sides, and pops the play button and its glow in from a negative scale.
 * It then raises the bottom row of buttons from below the screen one after another. Update
 * hit-tests each left click against the buttons' screen rectangles and loads the matching scene.
 */
using UnityEngine;

public class menuPageNew : MonoBehaviour {
		
	private GUITexture menubg;
	private GUITexture title_archery;
	private GUITexture play_glow;
	
	private GUITexture play_btn;
	private GUITexture moregames_btn;
	private GUITexture settings_btn;
	private GUITexture store_btn;
	private GUITexture title_3d;
	private GUITexture leaderboard_icon;
	private GUITexture achievement_icon;
	
	/// <summary>
	/// Static, so it outlives scene loads and counts how many times this menu's Start has run in
	/// the current process.
	/// </summary>
	public static int showedtimes = 0;
	
	private int timer = 110;
	
	// Use this for initialization
	void Start () 
	{
		this.menubg = GameObject.Find("menubg").guiTexture;
		this.menubg.pixelInset = new Rect(0,0,Screen.width, Screen.height);
		this.menubg.transform.position = new Vector3(0f,0f, 0f);
		
		// Alpha is forced to 0 before the FadeTo, so the background always fades in from fully
		// transparent over 0.5 s.
		Color alpha = this.menubg.guiTexture.color;
		alpha.a=0;
		this.menubg.guiTexture.color = alpha;
		
		iTween.FadeTo(this.menubg.gameObject, iTween.Hash("alpha",1,"time",0.5f));
		
		
		this.title_archery = GameObject.Find("title_archery").guiTexture;
		// Width and height are both fractions of Screen.width, which keeps the title's proportions
		// the same on any screen shape: 1280 pixels wide gives 704 by 384.
		this.title_archery.pixelInset = new Rect(0,0,Screen.width*0.55f,Screen.width*0.3f);
		this.title_archery.transform.position = new Vector3(1.05f,0.49f, 0.1f);
		
		// Starts at x 1.05, past the right edge, and slides to 0.22 once the background fade is
		// done; title_3d enters from the left at the same moment.
		iTween.MoveTo(this.title_archery.gameObject, iTween.Hash("x",0.22f, "time",1f, "delay", 0.5f, "easeType","easeOutExpo"));
		
		
		this.title_3d = GameObject.Find("title_3d").guiTexture;
		this.title_3d.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.width*0.08f);
		this.title_3d.transform.position = new Vector3(-0.1f,0.6f, 0.1f);
		
		iTween.MoveTo(this.title_3d.gameObject, iTween.Hash("x",0.67f, "time",1f, "delay", 0.5f, "easeType","easeOutExpo"));
		
		// POP-up post title
		this.play_glow = GameObject.Find("play_glow").guiTexture;
		this.play_glow.pixelInset = new Rect(0,0,Screen.width*0.25f,Screen.height*0.45f);
		this.play_glow.transform.position = new Vector3(0.42f,0.15f, 0.1f);
		// Negative scale shrinks the glow below its pixelInset size; ScaleTo 0 grows it back over
		// 0.5 s, so together with the fade it pops in.
		this.play_glow.transform.localScale = new Vector3(-0.3f,-0.3f,1f);
		
		iTween.FadeTo(this.play_glow.gameObject, iTween.Hash("alpha", 0.5f,"delay", 0.5f,"time", 1f));
		iTween.ScaleTo(this.play_glow.gameObject, iTween.Hash("x", 0, "y",0, "time",0.5f, "delay",0.5f));
		
		// PLAY it Button
		this.play_btn = GameObject.Find("play_btn").guiTexture;
		this.play_btn.pixelInset = new Rect(0,0,Screen.width*0.27f,Screen.width*0.067f);
		this.play_btn.transform.position = new Vector3(0.4f,0.27f, 0.2f);
		this.play_btn.transform.localScale = new Vector3(-0.2f,-0.1f,1f);
		
		iTween.FadeTo(this.play_btn.gameObject, iTween.Hash("alpha",0.6f,"time",0.5f,"delay",0.8f));
		iTween.ScaleTo(this.play_btn.gameObject, iTween.Hash("x", 0, "y",0, "time",0.5f, "delay",0.8f));
		
		// Settings settings_btn
		this.settings_btn = GameObject.Find("settings_btn").guiTexture;
		this.settings_btn.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.width*0.08f);
		// y -1 puts the button a full screen below view. The bottom buttons rise to y 0.01 with
		// delays of 1.0, 1.2, 1.4 and 1.6 s; the last delay is shared by the leaderboard and
		// achievement icons.
		this.settings_btn.transform.position = new Vector3(0.35f,-1f, 0.3f);
		
		iTween.MoveTo(this.settings_btn.gameObject, iTween.Hash("y",0.01,"time",0.9f,"easeType","easeOutBack", "delay",1f));
		
		// More Games 
		this.moregames_btn = GameObject.Find("moregames_btn").guiTexture;
		this.moregames_btn.pixelInset = new Rect(0,0,Screen.width*0.085f,Screen.width*0.083f);
		this.moregames_btn.transform.position = new Vector3(0.48f,-1f, 0.3f);
		
		iTween.MoveTo(this.moregames_btn.gameObject, iTween.Hash("y",0.01,"time",0.9f,"easeType","easeOutBack", "delay",1.2f));
		
		// Store store_btn
		this.store_btn = GameObject.Find("store_btn").guiTexture;
		this.store_btn.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.width*0.08f);
		this.store_btn.transform.position = new Vector3(0.62f,-1f, 0.3f);
		
		iTween.MoveTo(this.store_btn.gameObject, iTween.Hash("y",0.01,"time",0.9f,"easeType","easeOutBack", "delay",1.4f));

		//leaderboard
		this.leaderboard_icon = GameObject.Find("leader").guiTexture;
		this.leaderboard_icon.pixelInset = new Rect(0,0,Screen.width*0.07f,Screen.width*0.07f);
		this.leaderboard_icon.transform.position = new Vector3(0.23f,-1.01f, 0.4f);
		
		iTween.MoveTo(this.leaderboard_icon.gameObject, iTween.Hash("y",0.01,"time",0.9f,"easeType","easeOutBack", "delay",1.6f));

		//achievement
		this.achievement_icon = GameObject.Find("achive").guiTexture;
		this.achievement_icon.pixelInset = new Rect(0,0,Screen.width*0.07f,Screen.width*0.07f);
		this.achievement_icon.transform.position = new Vector3(0.75f,-1.01f, 0.4f);
		
		iTween.MoveTo(this.achievement_icon.gameObject, iTween.Hash("y",0.01,"time",0.9f,"easeType","easeOutBack", "delay",1.6f));

		showedtimes++;
	}
	
	void delayrunaction(){
		
	}
	
	// Update is called once per frame
	void Update () 
	{		
		
		// If any button is clicked
		if(Input.GetMouseButtonDown(0))
		{
			// If play button is clicked...
			if(this.play_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				// GetScreenRect and Input.mousePosition both use screen pixels with the origin at
				// the bottom left, so the test follows where each button is drawn at that moment,
				// even mid-tween.
				Application.LoadLevelAsync("chapterselection");
			}
			
			// If moregames is clicked...
			if(moregames_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				//do nothing here for now
			}
			
			// If settings_btn is clicked...
			if(settings_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevelAsync("setting");
			}
			
			// Stores...
			if(store_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevelAsync("store");
			}
			
			if(leaderboard_icon.GetScreenRect().Contains(Input.mousePosition))
			{
			}
			
			if(achievement_icon.GetScreenRect().Contains(Input.mousePosition))
			{
			}
		}
	}
}
