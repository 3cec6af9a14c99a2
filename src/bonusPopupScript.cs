/*
 * Fades a bonus popup and a dimmed background into view when the scene starts. On the first mouse
 * press it fades both out and resumes the game: it clears GameController's pause flag and restarts
 * the timer from the current time.
 */
using UnityEngine;
using System.Collections;

public class bonusPopupScript : MonoBehaviour {

	private int counter;
	private GUITexture blackbg, popuptexture_bg;	
	
	private bool runonce;
	void Start () {
		
		popuptexture_bg = transform.FindChild("bonus_popup").guiTexture ;
		popuptexture_bg.pixelInset = new Rect(0,0,Screen.width*0.8f,Screen.height*1.2f);
		popuptexture_bg.transform.position =new Vector3(0.1f,-0.10f,10f);
		
		blackbg  = GameObject.Find("lc_bg_black").guiTexture;
		blackbg.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		blackbg.transform.position = new Vector3(0f,0f,1f);	
		
		iTween.FadeTo(popuptexture_bg.gameObject,iTween.Hash("alpha",0.6f, "time",1,"delay",0.1f));
		iTween.FadeTo(blackbg.gameObject,iTween.Hash("alpha",0.5f, "time",1,"delay",0.1f));
		
	}
	
	void Update() {
		
		// runonce makes only the first press resume the game, so later clicks don't reset the
		// timer again.
		if(!runonce){
					
		if(Input.GetMouseButtonDown(0)){
			
		iTween.FadeTo(popuptexture_bg.gameObject,iTween.Hash("alpha",0, "time",0.5f,"delay",0.1f));
		iTween.FadeTo(blackbg.gameObject,iTween.Hash("alpha",0f, "time",0.5f,"delay",0.1f));
					
		GameController.gamePaused = false;
		GameController.timer = 0;
		// The cast drops the fraction, so at 12.7 seconds startTime becomes 12.
		GameController.startTime = (int)Time.time;
			runonce = true;
		}
		
		}
	}
	
	/// <summary>
	/// When run as a coroutine, waits five seconds and then resumes the game the same way a click
	/// does.
	/// </summary>
	IEnumerator startGame()
	{
		yield return new WaitForSeconds(5f);
		GameController.gamePaused = false;
		GameController.timer = 0;
		GameController.startTime = (int)Time.time;
	}
	
	
}
