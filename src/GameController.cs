/*
 * Runs one level of the bow game: Start resets the shared static level state, reads the level
 * number from the scene name, picks that level's arrow count and time limit, and sizes and places
 * the HUD and pause GUI textures relative to the screen. Each unpaused frame, Update drags an aim
 * object with the pointer while the camera looks at it. Releasing from the drawn-bow animation
 * state spawns an arrow pushed toward a target point, and a frame counter then reloads the bow.
 * Update also counts down the clock and checks for fail or completion. While paused, Update only
 * handles taps on the help popup and the pause buttons; the public statics expose this state to
 * other classes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour {
	
	/// <summary>
	/// True from a press outside the pause button until release; while set, directionController
	/// moves the aim target by the pointer's movement.
	/// </summary>
	bool scroller;
	/// <summary>
	/// Camera position captured in Start and restored on every reload, after a shot may have moved
	/// the camera.
	/// </summary>
	Vector3 cameraPos = new Vector3(0,0,0);
	public static bool gamePaused = false;

	/// <summary>
	/// Force magnitude, because it multiplies a unit direction in AddForce.
	/// </summary>
	public static int bowStrength=4000;
	
	GameObject mainAim;
	Vector3 init = new Vector3(0,0,0);
	Vector3 diff = new Vector3(0,0,0);
	Vector3 temp = new Vector3(0,0,0);
	/// <summary>
	/// Target the aim object eases toward; the drag moves this point rather than the aim itself.
	/// </summary>
	Vector3 finalpos;

	public static GameObject arrow;
	bool arrowReady = true;
	public static GameObject shootArrow;
	GameObject targetObject;

	Animator anim;
	public static GameObject bowArr;
	Animator handAnim;

	/// <summary>
	/// Arrows left, shown by the arrowcount text; it drops when the bow reloads, not when it fires.
	/// </summary>
	public static int totalArrows = 0; 
	public static int time_to_complete = 0;
	/// <summary>
	/// Fired arrows; PointArrowDirection trims the list to at most one entry after each frame.
	/// </summary>
	public static List<GameObject> Arrows = new List<GameObject>(10);
	/// <summary>
	/// Frames left until the bow reloads: 150 after a shot, counted down by throwArrow, and set to
	/// 0 by a tap to reload on the next frame.
	/// </summary>
	public static int nextCounter = 150;
	public static bool releasedArrow = false;

	/// <summary>
	/// Whole seconds of unpaused play; startTime is the last sampled Time.time, and revtime is the
	/// remaining time, clamped at 0.
	/// </summary>
	public static int timer=0;
	public static int startTime=0;
	public static int revtime=0;
	public static int currentLevel;

	public static int num_targets = 0;
	public static int num_jars = 0;
	public static int num_targets_score = 0;
	public static bool LEVELCOMPLETE = false;
	public static bool LEVELFAIL = false;

	public static bool bonuslevel =false;

	int readyArrowHash,handdownHash;
	public static int leveltoload = 1;

	public static int totalscore = 0;
	public static int bonusscore = 0;
	public static int moneyavailable=0;
	public static int coinsearned=0;

	GUITexture pauseButton;

	GUITexture pauseScreenBg;
	GUITexture arrowcountimg;
	GUITexture timebackground;
	GUIText timertext;
	GUIText arrowcount;
	GUITexture closebtn;
	GUITexture homebtn;
	GUITexture resetbtn;
	GUITexture moregamesbtn;
	GUITexture blackbg;


	/// <summary>
	/// Makes checklevelfail start the delayed completion page only once.
	/// </summary>
	bool lcplayshow=false;

	int levelno;

	public static int score=0;

	GUITexture helppopup;
	public static bool helprun=false;
	bool nextpop =false;

	soundcontroller sc;

	soundcontrollerBG bgs;
	public static bool mute;
	beepcontrol beepsound;

	// Use this for initialization
	void Start () {

		sc = GameObject.Find ("soundclipps").GetComponent<soundcontroller> ();
		bgs = GameObject.Find ("soundbg").GetComponent<soundcontrollerBG>();
		beepsound = GameObject.Find ("BeepControl").GetComponent<beepcontrol>();
		
		bonusscore = 0;
		score=0;
		coinsearned=0;

		bonuslevel = false;

		startTime=0;
		timer =0;

		// The level number is everything after the first five characters of the scene name, so
		// "level7" gives 7, matching the "level"+leveltoload name used by restart.
		currentLevel = int.Parse (Application.loadedLevelName.Substring (5));
		levelno = currentLevel;


		leveltoload = levelno;
		lcplayshow = false;

		bgs.playBGSound ();

	
		gamePaused = false;
		LEVELCOMPLETE = false;
		LEVELFAIL =false;
		num_targets =0;
		num_targets_score = 0;
		num_jars= 0;

		// A level outside 1 to 20 keeps the static arrow count and time left by the level before
		// it; bonuslevel stays false.
		switch(currentLevel)
		{
		case 1:		totalArrows=8;
					time_to_complete=50;
			break;
			
		case 2:		totalArrows=10;
					time_to_complete=80;
			break;
			
		case 3: 	totalArrows=12;
					time_to_complete=80;
			break;
			
		case 4: 	totalArrows=50;
					time_to_complete=30;
					bonuslevel=true;
			break;
			
		case 5: 	totalArrows=9;
					time_to_complete=100;
			break;
			
		case 6:		totalArrows=5;
					time_to_complete=100;
			break;
			
		case 7: 	totalArrows=10;
					time_to_complete=120;
			break;
			
		case 8: 	totalArrows=50;
					time_to_complete=30;
					bonuslevel=true;
			break;
			
		case 9: 	totalArrows=12;
					time_to_complete=180;
			break;
			
		case 10: 	totalArrows=8;
					time_to_complete=100;
			break;
			
		case 11: 	totalArrows=14;
					time_to_complete=120;
			break;
			
		case 12: 	totalArrows=6;
					time_to_complete=100;
			break;
			
		case 13: 	totalArrows=12;
					time_to_complete=80;
			break;
			
		case 14: 	totalArrows=15;
					time_to_complete=100;
			break;
			
		case 15: 	totalArrows=15;
					time_to_complete=100;
			break;
			
		case 16:	totalArrows= 50;
					time_to_complete=50;
					bonuslevel = true;
			break;

		case 17: 	totalArrows=18;
					time_to_complete=150;
			break;

		case 18: 	totalArrows=17;
					time_to_complete=120;
			break;

		case 19: 	totalArrows=20;
					time_to_complete=180;
			break;

		case 20: 	totalArrows=20;
					time_to_complete=180;
			break;
		}

		// Switches the bow from a coroutine after a 0.01 s wait instead of directly in Start.
		StartCoroutine ("bowswitcher");

		startTime = (int)Time.time;

		Input.multiTouchEnabled = false;

		mainAim = GameObject.Find ("MoveAim");

		// Puts the aim 6 units ahead of the camera along z and makes that its first drag target.
		mainAim.transform.position = Camera.main.transform.position + new Vector3 (0, 0, 6);
		finalpos = mainAim.transform.position;
		arrow = GameObject.Find ("arr");
		targetObject = GameObject.Find ("targetPoint");
		cameraPos = Camera.main.transform.position;

		bowArr = GameObject.Find ("bowarrow1");
		handAnim = bowArr.GetComponent<Animator> ();
		// These must match the animator's full state paths; the shot and tap checks compare them
		// with the current state.
		readyArrowHash = Animator.StringToHash("Base Layer.bowShaking");
		handdownHash = Animator.StringToHash ("Base Layer.handDownAnim");

		pauseButton = GameObject.Find ("PauseButton").guiTexture;
		// Width and height both come from Screen.width, so the button stays square at any
		// resolution.
		pauseButton.pixelInset = new Rect (0, 0, Screen.width * 0.058f, Screen.width * 0.058f);
		pauseButton.transform.position = new Vector3 (0.92f, 0.87f, 0);

		blackbg = GameObject.Find ("lc_bg_black").guiTexture;
		blackbg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		blackbg.transform.position = new Vector3 (0, 0, 1);

		pauseScreenBg = GameObject.Find ("PauseBg").guiTexture;
		pauseScreenBg.pixelInset = new Rect (0, 0, Screen.width * 0.668f, Screen.height * 0.962f);
		pauseScreenBg.transform.position = new Vector3 (0.17f, 0.0f, 2);
		pauseScreenBg.enabled = false;

		closebtn = GameObject.Find ("closebtn").guiTexture;
		closebtn.pixelInset = new Rect (0, 0, Screen.width * 0.061f, Screen.height * 0.109f);
		closebtn.transform.position = new Vector3 (0.64f, 0.73f, 3);
		closebtn.enabled = false;

		homebtn = GameObject.Find ("homebtn").guiTexture;
		homebtn.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.width * 0.12f);
		homebtn.transform.position = new Vector3 (0.45f, 0.07f, 3);
		homebtn.enabled = false;

		resetbtn = GameObject.Find ("resetbtn").guiTexture;
		resetbtn.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.width * 0.12f);
		resetbtn.transform.position = new Vector3 (0.2f, 0.35f, 3);
		resetbtn.enabled = false;

		moregamesbtn = GameObject.Find ("moregamesbtn").guiTexture;
		moregamesbtn.pixelInset = new Rect (0, 0, Screen.width * 0.12f, Screen.width * 0.12f);
		moregamesbtn.transform.position = new Vector3 (0.68f, 0.35f, 3);
		moregamesbtn.enabled = false;



		timebackground = GameObject.Find ("timebg").guiTexture;
		timebackground.pixelInset = new Rect (0, 0, Screen.width * 0.16f, Screen.width * 0.07f);
		timebackground.transform.position = new Vector3 (0.425f, 0.9f, -1);

		timertext = GameObject.Find ("TimerText").guiText;
		timertext.transform.position = new Vector3 (0.465f, 0.915f, 0);
		timertext.fontSize = Mathf.CeilToInt (Screen.height * 0.05f);

		arrowcountimg = GameObject.Find ("arrowcountimg").guiTexture;
		arrowcountimg.pixelInset = new Rect (0, 0, Screen.width * 0.11f, Screen.width * 0.11f);
		arrowcountimg.transform.position = new Vector3 (0.0f, 0.84f, -1);

		arrowcount = GameObject.Find ("arrowcount").guiText;
		arrowcount.transform.position = new Vector3 (0.054f, 0.922f, 0.5f);
		arrowcount.fontSize = Mathf.CeilToInt (Screen.height * 0.04f);
		arrowcount.text = totalArrows.ToString();

		// Bonus levels start paused. In this class only hidePauseScreen and the help popup tap
		// clear gamePaused, and the tap path excludes bonus levels.
		if(bonuslevel)
		{
			Camera.main.transform.LookAt(mainAim.transform);

			gamePaused = true;
		}

		// helprun is static and is set once the popup is tapped, so the help shows only the first
		// time level 1 loads in a run.
		if(currentLevel ==1 && !helprun)
		{ 
			Camera.main.transform.LookAt(mainAim.transform);
			
			gamePaused = true;
			
			helppopup = GameObject.Find ("helppopup").guiTexture;
			helppopup.pixelInset = new Rect (0, 0, Screen.width * 0.6f, Screen.width * 0.581f);
			helppopup.transform.position = new Vector3 (0.21f, 0.01f, 10);
			
			Color c = blackbg.guiTexture.color;
			c.a = 0.5f;
			blackbg.guiTexture.color = c;

			c = helppopup.guiTexture.color;
			c.a = 0.5f;
			helppopup.guiTexture.color = c;
		}


		gameConfigs.mee.runActions(LoadXML.INGAME_page, currentLevel);
	}

	IEnumerator bowswitcher()
	{
		yield return new WaitForSeconds(0.01f);

		BowSwitcher.bows.switchTo(BowSwitcher.currentBow);
	}

	// Update is called once per frame
	void Update () {

		// directionController runs first, so a shot made this frame is already in Arrows when
		// PointArrowDirection trims the list.
		if (!gamePaused) {


			directionController ();
			throwArrow ();
			PointArrowDirection ();
			displayTime ();

			checklevelfail ();
		} else {
		
			// Once a level is complete or failed, the pause screen ignores taps.
			if(!LEVELCOMPLETE && !LEVELFAIL)
			{
			if (Input.GetMouseButtonDown (0)) {
				
				if( !helprun && currentLevel ==1 && !bonuslevel)
				{ 
					if(helppopup.GetScreenRect().Contains(Input.mousePosition))
					{
						gamePaused =false;
						// The clock restarts from zero and startTime is resampled, so time spent
						// reading the help does not count.
						timer =0;
						startTime = (int)Time.time;
						
						Color c = blackbg.guiTexture.color;
						c.a = 0f;
						blackbg.guiTexture.color = c;
						// Moves the popup out of view instead of disabling it.
						helppopup.transform.position = new Vector3 (-5.19f, 0.16f, 10);
						helprun = true;
						bgs.playBGSound ();
					}
				}

				// No pause button responds while the more-games view is showing.
				if (closebtn.enabled && closebtn.GetScreenRect ().Contains (Input.mousePosition) && !WebViewTest.ismoreGamesShowing) {
						hidePauseScreen();	
				}

				if (homebtn.enabled) {
						if (homebtn.GetScreenRect ().Contains (Input.mousePosition) && !WebViewTest.ismoreGamesShowing) {
						Application.LoadLevel ("menuFOB");
						// showPauseScreen set the volume to 0, so the volume is restored from the
						// mute setting before the scene changes.
						if(mute)
							{AudioListener.volume=0;}
							else
							{AudioListener.volume=1;}
						}
				}
				if (resetbtn.enabled) {
						if (resetbtn.GetScreenRect ().Contains (Input.mousePosition) && !WebViewTest.ismoreGamesShowing) {
						// Restart is ignored on the bonus levels 4, 8 and 16.
						if(leveltoload !=4 && leveltoload !=8 && leveltoload !=16)
							{
							Application.LoadLevel ("level"+leveltoload);
							if(mute)
								{AudioListener.volume=0;}
								else
								{AudioListener.volume=1;}
							}
						}
				}
			}
			}
		}
			
			
	}

		
	/// <summary>
	/// Checks the end conditions every unpaused frame. A normal level fails when the clock reaches
	/// 0, and any level fails when its arrows run out without completing. A bonus completion shows
	/// its page at once and clears LEVELCOMPLETE. A normal completion waits 1.5 s for its page.
	/// </summary>
	void checklevelfail()
	{
		if (!bonuslevel && !LEVELCOMPLETE) {
				if (revtime <= 0) {
						LevelFailScript.me.showpage ();
						sc.playLevelFailSound ();
						bgs.StopBGSound();
				}
				
		}
		if (bonuslevel && LEVELCOMPLETE) {
						BonusLevelComplete.me.showPage ();
						LEVELCOMPLETE = false;
						sc.playLevelCompleteSound ();
						bgs.StopBGSound();
		}

				if (totalArrows <= 0 && !LEVELCOMPLETE) {
						LevelFailScript.me.showpage ();
						sc.playLevelFailSound ();
						bgs.StopBGSound();
				}
		

				if (!bonuslevel && LEVELCOMPLETE && !lcplayshow) {
		
						StartCoroutine ("showlcpage");
						lcplayshow = true;
				}
		
	}

	/// <summary>
	/// The 1.5 s delay runs before the completion page and sound.
	/// </summary>
	IEnumerator showlcpage(){

		yield return new WaitForSeconds (1.5f);
		levelcompleteScript.me.showPage ();
		sc.playLevelCompleteSound ();
		bgs.StopBGSound();

	}

	void directionController()
	{
         if(Input.GetMouseButtonDown(0))
		{
			// A tap while the hand-down animation plays sets nextCounter to 0, so throwArrow
			// reloads on the next frame instead of waiting out the count.
			if(handAnim.GetCurrentAnimatorStateInfo(0).nameHash == handdownHash)
			{
				nextCounter = 0;
			}
		}
		
		if(arrowReady)
		 {

				if(Input.GetMouseButtonDown(0))
				{

					// A press on the pause button opens the pause screen instead of drawing the
					// bow.
					if(!pauseButton.GetScreenRect().Contains(Input.mousePosition) && !LEVELCOMPLETE && !LEVELFAIL)
					{
						scroller = true;
						init = Input.mousePosition;

						handAnim.SetBool ("handUp", true);
						handAnim.SetBool ("wrongShoot", false);

						sc.bowpull();

						if(nextCounter>0)
						{
							nextCounter = 0;
						}

					}

					if(pauseButton.GetScreenRect().Contains(Input.mousePosition))
					{
						showPauseScreen();
					}
				}

				if(Input.GetMouseButtonUp(0))
				{
					scroller = false;
					finalpos = mainAim.transform.position;
					

					
					// A shot fires only if the animator has reached the drawn state; an early
					// release plays the wrong-shot animation instead.
					if(handAnim.GetCurrentAnimatorStateInfo(0).nameHash == readyArrowHash)
					{
						arrow.SetActive(false);
						
						// The direction is normalized, so the arrow always gets a push of
						// bowStrength (4000) toward targetPoint, whatever the distance.
						Vector3 direction = targetObject.transform.position - arrow.transform.position;
						direction.Normalize();
						
						// Loads the prefab by name from Resources. Unity names the clone
						// "arr(Clone)", the name GarbageCollision looks for.
						shootArrow = Instantiate(Resources.Load("arr"))as GameObject;
						shootArrow.rigidbody.isKinematic = false;
						shootArrow.transform.position = arrow.transform.position;
						shootArrow.transform.rotation =  arrow.transform.rotation;
						shootArrow.rigidbody.AddForce (direction*bowStrength);	
						Arrows.Add(shootArrow);
						
						// Blocks aiming and shooting until throwArrow reloads.
						arrowReady = false;
						
						nextCounter = 150;
						releasedArrow = true;
						
										
						handAnim.SetBool ("handUp", false);
						handAnim.SetBool ("handDown", true);
						handAnim.SetBool ("makeReady", false);
						sc.bowrelease();
					}
					else
					{
						handAnim.SetBool ("wrongShoot", true);
						handAnim.SetBool ("handUp", false);
						handAnim.SetBool ("handDown", false);
						soundcontroller.bowBool = true;
					}
					
				}
			
				if(scroller)
				{
					// The pointer's movement this frame, times 0.05, moves the target: a 100-pixel
					// drag shifts it by 5 units.
					diff = Input.mousePosition - init;
					init = Input.mousePosition;
					finalpos += diff*0.05f;
					
					print("posit:: "+ mainAim.transform.position);
					// Keeps the aim within x -45 to -39 and y 11 to 15.
					restrictBoundaries(-45,-39,15,11);
				}
			
				// The aim closes 2% of its remaining gap each frame: a 10-unit gap moves 0.2.
				mainAim.transform.position +=(finalpos - mainAim.transform.position)* 0.02f;
				
				Camera.main.transform.LookAt(mainAim.transform);
			}
	}
	
	/// <summary>
	/// Clamps the aim's current position, not finalpos. When the aim is out of range, finalpos is
	/// reset to its unclamped position, which drops any drag built up beyond the edge.
	/// </summary>
	void restrictBoundaries(int left, int right, int top, int bottom)
	{
		temp.x = mainAim.transform.position.x;
		temp.y = mainAim.transform.position.y;
		temp.z = mainAim.transform.position.z;
		
		if(temp.x < left)
		{
			temp.x = left;
			finalpos = mainAim.transform.position;
		}
		
		if(temp.x > right)
		{
			temp.x = right;
			finalpos = mainAim.transform.position;
		}
		
		if(temp.y > top)
		{
			temp.y = top;
			finalpos = mainAim.transform.position;
		}
		
		if(temp.y < bottom)
		{	
			temp.y = bottom;
			finalpos = mainAim.transform.position;
		}
		
		
		mainAim.transform.position = temp;
		
		
	}
	
	/// <summary>
	/// Turns each flying arrow toward its velocity a little each frame, then destroys the oldest
	/// arrow while more than one exists.
	/// </summary>
	void PointArrowDirection()
	{
		for(int x=0; x < Arrows.Count; x++)
		{
			if(Arrows[x] != null)
			{
				// GarbageCollision destroys the rigidbody of an arrow that hits, so a stuck arrow
				// stops turning.
				if(Arrows[x].rigidbody != null)
				{
				Arrows[x].transform.forward =  Vector3.Slerp(Arrows[x].transform.forward, Arrows[x].rigidbody.velocity.normalized, Time.deltaTime);
				}
			}
		}
		
		if(Arrows.Count>1)
		{
			GameObject tempArrow = Arrows[0];
			Arrows.RemoveAt(0);
			DestroyObject(tempArrow);
		}
		
		
	}
	
	/// <summary>
	/// Counts down frames after a shot; at 0 it shows the bow arrow again, resets the camera and
	/// uses up one arrow. At 60 fps, 150 frames is 2.5 s.
	/// </summary>
	void throwArrow()
	{
		if(!arrowReady)
		{
			nextCounter--;
			if(nextCounter <= 0)
			{
				arrow.SetActive(true);
				arrowReady = true;
				releasedArrow = false;
				Camera.main.transform.position = cameraPos;
				Camera.main.transform.LookAt (mainAim.transform);
				
				
				shootArrow = null;
				handAnim.SetBool ("makeReady", true);
				handAnim.SetBool ("handDown", false);


				totalArrows--;
				
			}
		}
	}
	
	//TimeText
	void displayTime()
	{
		if(timertext!= null)
		{timer+=(int)Time.time- startTime;
		startTime =(int) Time.time;
		
		revtime = time_to_complete - timer;
		if(revtime <0)
		{revtime = 0;}
		
			// Shown as minutes and seconds: 75 s reads "01:15".
			timertext.text= string.Format("{0:00}:{1:00}",revtime/60,revtime%60);
		}

		// Beeps during the last 10 s. At 1 s, start and stop both run in the same frame, and stop
		// runs last.
		if(revtime<=10 && revtime>0)
		{
			beepsound.startBeepSound();
		}
		

		if(revtime<=1)
		{
			beepsound.stopBeepSound();
		}
		
		arrowcount.text = 	totalArrows.ToString();
	}

	/// <summary>
	/// Silences all audio through AudioListener and dims the scene with the black overlay at half
	/// alpha.
	/// </summary>
	void showPauseScreen()
	{
		AudioListener.volume=0;
		pauseScreenBg.enabled = true;
		gamePaused = true;
		pauseButton.enabled = false;
		homebtn.enabled = true;
		homebtn.transform.position = new Vector3 (0.45f, 0.07f, 3);
		resetbtn.enabled = true;
		moregamesbtn.enabled = true;
		closebtn.enabled = true;

		Color c = blackbg.guiTexture.color;
		c.a = 0.5f;
		blackbg.guiTexture.color = c;


		
	}

	void hidePauseScreen()
	{
		pauseScreenBg.enabled = false;
		gamePaused = false;
		pauseButton.enabled = true;
		// Resamples the clock start so the paused seconds are not added to timer.
		startTime = (int)Time.time;
		homebtn.enabled = false;
		resetbtn.enabled = false;
		moregamesbtn.enabled = false;
		closebtn.enabled = false;
		
		Color c = blackbg.guiTexture.color;
		c.a = 0f;
		blackbg.guiTexture.color = c;

		if(mute)
		{AudioListener.volume=0;}
		else
		{AudioListener.volume=1;}
	}
}
