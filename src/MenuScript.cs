/*
 * Animates the main menu into view and opens scenes when its buttons are tapped. Start sizes each
 * GUI texture relative to the screen, places some off-screen, and starts iTween fades, slides and
 * scales with staggered delays. Update counts frames before enabling a particle effect and checks
 * each button's screen rectangle on a press.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	
	GUITexture menubg;
	GUITexture title_archery;
	GUITexture play_glow;
	GUITexture play_btn;
	GUITexture moregames_btn;
	GUITexture settings_btn;
	GUITexture store_btn;
	GUITexture title_3d;

	GUITexture leaderboard_icon;
	GUITexture achievement_icon;

	
	public ParticleSystem particles;

	soundcontroller sc;
	
	/// <summary>
	/// Frames to wait before the particles appear; at 60 fps, 110 frames is about 1.8 s.
	/// </summary>
	int timer=110;


	/// <summary>
	/// Static, so it counts how many times the menu has started in this run.
	/// </summary>
	public static int showedtimes =0;
	
	// Use this for initialization
	void Start () {
		
		
		menubg = GameObject.Find ("menubg").guiTexture;
		menubg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		menubg.transform.position = new Vector3 (0, 0, 0);
		// The background starts fully transparent and fades to opaque over 0.5 s.
		Color c = menubg.guiTexture.color;
		c.a = 0;
		menubg.guiTexture.color = c;
		iTween.FadeTo (menubg.gameObject, iTween.Hash("alpha", 1, "time", 0.5f));
		
		title_archery = GameObject.Find ("title_archery").guiTexture;
		title_archery.pixelInset = new Rect (0, 0, Screen.width * 0.55f, Screen.width * 0.3f);
		// Starts off the right edge at viewport x 1.05 and slides in to 0.22 after 0.5 s.
		title_archery.transform.position = new Vector3 (1.05f, 0.49f, 0.1f);
		iTween.MoveTo (title_archery.gameObject, iTween.Hash("x", 0.22f, "time", 1f, "delay", 0.5f, "easeType", "easeOutExpo"));
		
		title_3d = GameObject.Find ("title_3d").guiTexture;
		title_3d.pixelInset = new Rect (0, 0, Screen.width * 0.08f, Screen.width * 0.08f);
		// Starts off the left edge at x -0.1 and slides in to 0.67, at the same time as the title.
		title_3d.transform.position = new Vector3 (-0.1f, 0.6f, 0.1f);
		iTween.MoveTo (title_3d.gameObject, iTween.Hash("x", 0.67f, "time", 1f,  "delay", 0.5f, "easeType", "easeOutExpo"));
		
		play_glow = GameObject.Find ("play_glow").guiTexture;
		play_glow.pixelInset = new Rect (0, 0, Screen.width * 0.25f, Screen.height * 0.45f);
		play_glow.transform.position = new Vector3 (0.4f, 0.15f, 0.1f);
		// Starts at a negative scale, which iTween then tweens to zero over 0.5 s while fading to
		// half alpha.
		play_glow.transform.localScale = new Vector3 (-0.3f, -0.3f, 1);
		iTween.FadeTo (play_glow.gameObject, iTween.Hash("alpha", 0.5f, "delay",0.5f, "time", 1f));
		iTween.ScaleTo (play_glow.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.5f));
		
		play_btn = GameObject.Find ("play_btn").guiTexture;
		play_btn.pixelInset = new Rect (0, 0, Screen.width * 0.27f, Screen.width * 0.067f);
		play_btn.transform.position = new Vector3 (0.4f, 0.27f, 0.2f);
		play_btn.transform.localScale = new Vector3 (-0.2f, -0.1f, 1);
		iTween.FadeTo (play_btn.gameObject, iTween.Hash("alpha", 0.6f, "time", 0.5f, "delay", 0.8f));
		iTween.ScaleTo (play_btn.gameObject, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.8f));
		
		settings_btn = GameObject.Find ("settings_btn").guiTexture;
		settings_btn.pixelInset = new Rect (0, 0, Screen.width * 0.08f, Screen.width * 0.08f);
		// Starts below the screen at y -1 and rises to 0.01. The bottom-row items follow at 1.0,
		// 1.2, 1.4 and 1.6 s delays, so they arrive one after another.
		settings_btn.transform.position = new Vector3 (0.35f, -1f, 0.3f);
		iTween.MoveTo (settings_btn.gameObject, iTween.Hash("y", 0.01, "time", 0.9f, "easeType", "easeOutBack", "delay", 1f));
		
		moregames_btn = GameObject.Find ("moregames_btn").guiTexture;
		moregames_btn.pixelInset = new Rect (0, 0, Screen.width * 0.085f, Screen.width * 0.083f);
		moregames_btn.transform.position = new Vector3 (0.48f, -1f, 0.3f);
		iTween.MoveTo (moregames_btn.gameObject, iTween.Hash("y", 0.01, "time", 0.9f, "easeType", "easeOutBack", "delay", 1.2f));
		
		store_btn = GameObject.Find ("store_btn").guiTexture;
		store_btn.pixelInset = new Rect (0, 0, Screen.width * 0.08f, Screen.width * 0.08f);
		store_btn.transform.position = new Vector3 (0.62f, -1f, 0.3f);
		iTween.MoveTo (store_btn.gameObject, iTween.Hash("y", 0.01, "time", 0.9f, "easeType", "easeOutBack", "delay", 1.4f));


		leaderboard_icon = GameObject.Find ("leader").guiTexture;

		leaderboard_icon.pixelInset = new Rect (0, 0, Screen.width * 0.07f, Screen.width * 0.07f);
		leaderboard_icon.transform.position = new Vector3 (0.23f, -1.01f, 0.4f);
		iTween.MoveTo (leaderboard_icon.gameObject, iTween.Hash("y", 0.01, "time", 0.9f, "easeType", "easeOutBack", "delay", 1.6f));

		achievement_icon = GameObject.Find ("achive").guiTexture;
		
		achievement_icon.pixelInset = new Rect (0, 0, Screen.width * 0.07f, Screen.width * 0.07f);
		achievement_icon.transform.position = new Vector3 (0.75f, -1.01f, 0.4f);
		iTween.MoveTo (achievement_icon.gameObject, iTween.Hash("y", 0.01, "time", 0.9f, "easeType", "easeOutBack", "delay", 1.6f));

		showedtimes++;
	}
	
	// Update is called once per frame
	void Update () {

		if(timer > 0)
		{
			timer--;
		}

		else
		{
			particles.gameObject.SetActive (true);
		}


		// Each button's rectangle is tested separately, so a press over overlapping buttons would
		// start every matching load.
		if(Input.GetMouseButtonDown(0))
		{
			if(play_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevelAsync("chapterselection");
			}
			
			if(settings_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevelAsync("setting");
			}
			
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
