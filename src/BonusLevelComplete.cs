/*
 * Runs the bonus-level results screen. Start must run first, because it finds the child textures
 * and scene texts, sizes them to the screen and parks the panel and button off screen. It also
 * publishes the instance through the static field, so other code can call showPage. showPage
 * pauses the game, fades and slides the panel in, credits the level score once and saves it to
 * PlayerPrefs. Update then waits for a tap on the next button, which loads the upgrade scene.
 */
using UnityEngine;

public class BonusLevelComplete: MonoBehaviour 
{
	GUITexture bonuslevelbg;
	GUITexture blackbg;
	bool pageenabled = false;
	
	
	public static BonusLevelComplete me;
	
	GUITexture nextbtn;
	
	GUIText score_t;
	GUIText total_t;
	GUIText coins_t;
	
	bool scoreonce;
	// Use this for initialization
	void Start ()
	{
		me = this;
		
		scoreonce = false;
		
		coins_t = GameObject.Find ("coinsearned_text").guiText;
		coins_t.transform.position = new Vector3 (0.58f, 0.61f, 3);
		coins_t.fontSize = Mathf.CeilToInt(Screen.height * 0.06f);
		
		score_t = GameObject.Find ("score_text").guiText;
		score_t.transform.position = new Vector3 (0.58f, 0.51f, 3);
		score_t.fontSize = Mathf.CeilToInt(Screen.height * 0.06f);
		
		total_t = GameObject.Find ("totalscore_text").guiText;
		total_t.transform.position = new Vector3 (0.58f, 0.41f, 3);
		total_t.fontSize = Mathf.CeilToInt(Screen.height * 0.06f);
		
		blackbg = transform.FindChild("lc_bg_black").guiTexture;
		blackbg.pixelInset = new Rect(0,0,Screen.width, Screen.height);
		blackbg.transform.position = new Vector3(0,0,1);
		
		
		bonuslevelbg = transform.FindChild("bonus_lc_bg").guiTexture;
		// The panel starts at x -1.56, outside the 0–1 viewport range, so it stays hidden until
		// showPage slides it to 0.16.
		bonuslevelbg.pixelInset = new Rect(0,0,Screen.width*0.7f, Screen.height*1.09f);
		bonuslevelbg.transform.position = new Vector3(-1.56f, -0.03f,2);
		
		nextbtn = transform.FindChild("bonus_nextbtn").guiTexture;
		nextbtn.pixelInset = new Rect(0,0,Screen.width*0.08f, Screen.width*0.08f);
		// y 1.08 sits just above the top of the screen; showPage moves the button down to 0.08.
		nextbtn.transform.position = new Vector3(0.47f, 1.08f, 3);
		
	}
	
	public void showPage()
	{
		GameController.gamePaused = true;
			
		iTween.FadeTo(blackbg.gameObject, iTween.Hash("alpha", .5f,"time", 1));
		iTween.MoveTo(bonuslevelbg.gameObject, iTween.Hash("x", 0.16f, 
														   "y", -0.03f, 
														   "time", 1));
		iTween.MoveTo(nextbtn.gameObject, iTween.Hash("x", 0.47f, 
													  "y", 0.08f, 
													  "time", 1));
			
		pageenabled = true;
		
		// The flag keeps a repeat call to showPage from adding the same score to the totals and
		// money twice.
		if(!scoreonce)
		{
			GameController.totalscore += GameController.score;
			// The level score is credited to both the running total and the spendable money.
			GameController.moneyavailable += GameController.score;
			
			PlayerPrefs.SetInt("archery2score",GameController.totalscore);
			PlayerPrefs.SetInt("archery2money",GameController.moneyavailable);
			
			
			scoreonce = true;
		}
		
		score_t.text = GameController.score.ToString();
		total_t.text = GameController.totalscore.ToString();
		coins_t.text = GameController.coinsearned.ToString();
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			
			
			
			// GetScreenRect and mousePosition both use pixels with the origin at the bottom-left,
			// so they can be compared directly.
			if (nextbtn.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("upgradeFOB");
				
				// LoadLevel finishes the scene switch only at the end of the frame, so this
				// assignment still runs.
				GameController.leveltoload = GameController.currentLevel + 1;
			}
		}
	}
}
