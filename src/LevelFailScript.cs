/*
 * Drives the level-fail screen. Start finds its GUITexture elements by name, sizes them from the
 * screen dimensions and places them outside the viewport. showpage then slides them into view,
 * pauses the game and later runs the configured level-fail actions. Update reacts to clicks only
 * after showpage has set pageenabled, reloading the current level's scene or loading the menu or
 * store scene. The static me field exposes this instance so other code can call showpage.
 */
using System;
using UnityEngine;
					
public class LevelFailScript : MonoBehaviour
{
	/// <summary>
	/// Gates click handling in Update and stays false until showpage runs.
	/// </summary>
	private bool pageenabled;

	private GUITexture blackbg;

	private GUITexture background;

	private GUITexture tryagain_btn;

	private GUITexture moregames_btn;

	private GUITexture homebtn;

	private GUITexture storebtn;

	/// <summary>
	/// Assigned in Start, so it stays null until this object's Start has run.
	/// </summary>
	public static LevelFailScript me;

	private void Start()
	{
		me = this;
		pageenabled = false;
		blackbg = GameObject.Find("lf_bg_black").guiTexture;
		// Transform positions are in viewport space (0 to 1), while pixelInset sizes are pixels
		// taken from Screen. The z values set draw order, with higher z drawn in front.
		blackbg.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		blackbg.transform.position = new Vector3(0f, 0f, 1f);
		background = GameObject.Find("lf_main").guiTexture;
		background.pixelInset = new Rect(0f, 0f, Screen.width * 0.65f, Screen.height * 0.955f);
		background.transform.position = new Vector3(-0.69f, 0.04f, 1.1f);
		tryagain_btn = GameObject.Find("tryagnbtn").guiTexture;
		tryagain_btn.pixelInset = new Rect(0f, 0f, Screen.width * 0.192f, Screen.height * 0.111f);
		tryagain_btn.transform.position = new Vector3(-0.48f, 0.1f, 1.2f);
		moregames_btn = GameObject.Find("moregameslf").guiTexture;
		// Using the width for both sides keeps the button square on any aspect ratio; on a
		// 1280x720 screen it is about 111x111 pixels.
		moregames_btn.pixelInset = new Rect(0f, 0f, Screen.width * 0.087f, Screen.width * 0.087f);
		moregames_btn.transform.position = new Vector3(-0.26f, 0.19f, 1.2f);
		// Found as a child of this object rather than by a global name, unlike the other elements.
		homebtn = transform.FindChild("home_btn").guiTexture;
		homebtn.pixelInset = new Rect(0f, 0f, Screen.width * 0.086f, Screen.width * 0.086f);
		homebtn.transform.position = new Vector3(-0.6f, 0.19f, 1.2f);
		homebtn.enabled = true;
		storebtn = GameObject.Find("store_btn").guiTexture;
		storebtn.pixelInset = new Rect(0f, 0f, Screen.width * 0.09f, Screen.width * 0.09f);
		// Store button starts below the viewport; showpage slides it to the bottom right.
		storebtn.transform.position = new Vector3(0.62f, -1.03f, 1.5f);
	}

	public void showpage()
	{
		print("level fail show page got..");
		pageenabled = true;
		// Sets the static pause flag shared through GameController.
		GameController.gamePaused = true;
		iTween.FadeTo(blackbg.gameObject, iTween.Hash("alpha", 0.5f, "time", 1));
		// The panel slides from x -0.69 to 0.21 over 1 s, and y stays at 0.04.
		iTween.MoveTo(background.gameObject, iTween.Hash("x", 0.21f, "y", 0.04f, "time", 1));
		// Button delays of 0.5, 0.7, 0.9 and 1.1 s stagger their arrival after the 1 s panel slide.
		iTween.MoveTo(tryagain_btn.gameObject, iTween.Hash("x", 0.435f, "y", 0.1f, "time", 0.8, "delay", 0.5f, "easeType", "easeOutBack"));
		iTween.MoveTo(moregames_btn.gameObject, iTween.Hash("x", 0.68f, "y", 0.19f, "time", 0.8f, "delay", 0.7f, "easeType", "easeOutBack"));
		iTween.MoveTo(homebtn.gameObject, iTween.Hash("x", 0.3f, "y", 0.19f, "time", 0.8f, "delay", 0.9f, "easeType", "easeOutBack"));
		iTween.MoveTo(storebtn.gameObject, iTween.Hash("x", 0.89f, "y", 0.04f, "time", 0.8f, "delay", 1.1f, "easeType", "easeOutBack"));
		// Runs the configured level-fail actions 2 s in, after the last button tween (1.1 + 0.8 =
		// 1.9 s) has finished.
		Invoke("delayrunaction", 2f);
	}

	/// <summary>
	/// Called only by name from showpage's Invoke, so renaming it breaks the delayed call.
	/// </summary>
	private void delayrunaction()
	{
		gameConfigs.mee.runActions(LoadXML.LEVELFAIL_page, GameController.currentLevel);
	}
	
	private void Update()
	{
		// GetScreenRect and Input.mousePosition both use pixels from the bottom-left, so Contains
		// compares like with like.
		if (pageenabled && Input.GetMouseButtonDown(0))
		{
			if (tryagain_btn.GetScreenRect().Contains(Input.mousePosition))
			{
				// Only levels 1-3, 5-7 and 9-12 map to a scene named "level" plus the number; any
				// other value leaves this click without effect.
				if (GameController.currentLevel == 1)
				{
					Application.LoadLevel("level1");
				}
				if (GameController.currentLevel == 2)
				{
					Application.LoadLevel("level2");
				}
				if (GameController.currentLevel == 3)
				{
					Application.LoadLevel("level3");
				}
				if (GameController.currentLevel == 5)
				{
					Application.LoadLevel("level5");
				}
				if (GameController.currentLevel == 6)
				{
					Application.LoadLevel("level6");
				}
				if (GameController.currentLevel == 7)
				{
					Application.LoadLevel("level7");
				}
				if (GameController.currentLevel == 9)
				{
					Application.LoadLevel("level9");
				}
				if (GameController.currentLevel == 10)
				{
					Application.LoadLevel("level10");
				}
				if (GameController.currentLevel == 11)
				{
					Application.LoadLevel("level11");
				}
				if (GameController.currentLevel == 12)
				{
					Application.LoadLevel("level12");
				}
			}
			if (homebtn.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("menuFOB");
			}
			if (storebtn.GetScreenRect().Contains(Input.mousePosition))
			{
				// The store scene loads asynchronously, while the retry and home buttons load
				// synchronously.
				Application.LoadLevelAsync("storeFOB");
			}
		}
	}
}
