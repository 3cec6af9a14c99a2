/*
 * Runs the settings screen of a second game variant, with all textures wired in the inspector and
 * placed statically in Start, without animation. It shows the same sound toggle and reset popup as
 * the other settings controller. Sound buttons swap places by parking one at x -2.35, and the
 * popup appears when showpopup moves resetpopbg, popupbg, yesbtn and nobtn into view. Update
 * handles one click per press, gated by the popup flag. Confirming a reset also clears three
 * further saved flags.
 */
using UnityEngine;

public class settingsController_FOB : MonoBehaviour {
//texture references
public GUITexture set_bg;
public GUITexture backbtn;
public GUITexture resetbtn;
public GUITexture soundoff;
public GUITexture soundon;
public GUITexture blackbg;
public GUITexture popupbg;
public GUITexture yesbtn;
public GUITexture nobtn;

	/// <summary>
	/// Set only by showpopup and hidepopup; while true, clicks reach only yesbtn and nobtn.
	/// </summary>
	bool popup;


public GUITexture resetpopbg;
	void Start () {

		set_bg.pixelInset=new Rect(0,0,Screen.width*0.629f,Screen.height);
		set_bg.transform.position = new Vector3(0.16f,0f,0.5f);

		resetpopbg.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		// Full-screen dimmer parked at x -3 until showpopup brings it to x 0.
		resetpopbg.transform.position = new Vector3(-3f,0f,9f);

		blackbg.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		// Stays in view the whole time; it is not part of the popup.
		blackbg.transform.position = new Vector3(0f,0f,0.2f);

		backbtn.pixelInset=new Rect(0,0,Screen.width*0.1f,Screen.width*0.096f);
		backbtn.transform.position = new Vector3(0.43f,0.04f,1f);

		resetbtn.pixelInset=new Rect(0,0,Screen.width*0.1f,Screen.width*0.096f);
		resetbtn.transform.position = new Vector3(0.58f,0.12f,1f);

		// Popup parts get their size here but no position, so hidepopup is not called at start.
		popupbg.pixelInset = new Rect(0,0,Screen.width*0.45f,Screen.height*0.65f);
		
		yesbtn.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.width*0.07f);
		nobtn.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.width*0.07f);

		soundoff.pixelInset=new Rect(0,0,Screen.width*0.1f,Screen.width*0.096f);
		// Volume exactly 1 means sound on, so soundon sits at x 0.28 and soundoff is parked off
		// screen.
		if(AudioListener.volume == 1){
		  	soundoff.transform.position = new Vector3(-2.35f,0.11f,1f);	
		}else{
            soundoff.transform.position = new Vector3(0.28f,0.11f,1f);	
		}

		soundon.pixelInset=new Rect(0,0,Screen.width*0.1f,Screen.width*0.096f);
		if(AudioListener.volume == 1){
            soundon.transform.position = new Vector3(0.28f,0.11f,2f);	
		}else{
            soundon.transform.position = new Vector3(-2.35f,0.11f,2f);	
		}
	}
	void showpopup(){
		resetpopbg.transform.position = new Vector3(0,0,9);
		popupbg.transform.position = new Vector3 (0.27f,0.26f,10);
		yesbtn.transform.position = new Vector3 (0.37f,0.33f,11);
		nobtn.transform.position = new Vector3 (0.52f,0.33f,11);
		
        popup = true;
	}
	
	void hidepopup(){
	resetpopbg.transform.position = new Vector3(-3.15f,0,9);	
	popupbg.transform.position = new Vector3 (-2.27f,0.26f,10);
	yesbtn.transform.position = new Vector3 (-2.37f,0.33f,11);
	nobtn.transform.position = new Vector3 (-2.52f,0.33f,11);
	popup = false;
	}
	void Update () {
	if(Input.GetMouseButtonDown(0)){
          if(!popup){
              
	    	if(backbtn.GetScreenRect().Contains(Input.mousePosition)){
	    		// Loading the menu does not return, so the reset and sound checks below still see
	    		// this click.
	    		Application.LoadLevel("menuFOB");
	    	}
	    	
          if(resetbtn.GetScreenRect().Contains(Input.mousePosition)){
	    	showpopup();
	    	}
		// The else-if keeps one click from toggling twice, since the button swapped in lands at
		// the same x and y 0.11.
		if(soundoff.GetScreenRect().Contains(Input.mousePosition)){
                soundoff.transform.position=new Vector3(-2.35f,0.02f,2);
				  soundon.transform.position=new Vector3(0.28f,0.11f,1);
			      AudioListener.volume = 1;
			     GameController.mute=false;
	    }else if(soundon.GetScreenRect().Contains(Input.mousePosition)){
			   soundon.transform.position=new Vector3(-2.35f,0.11f,2);
				  soundoff.transform.position=new Vector3(0.28f,0.11f,1);
			      AudioListener.volume = 0;
			     GameController.mute=true;
			}
		}else{
		    // Clears the same progress keys as the other settings screen, plus the NOADDS, ALLBOWS
		    // and ALLLEVELS flags.
		    if(yesbtn.GetScreenRect().Contains(Input.mousePosition)){
		      	PlayerPrefs.SetInt("archery2locks",1);
				GameController.currentLevel=1;
				PlayerPrefs.SetInt("archery2score",0);
				PlayerPrefs.SetInt("archery2money",0);
	     		GameController.totalscore=0;
	     		GameController.moneyavailable=0;
				PlayerPrefs.SetInt("bow2buy",0);
				PlayerPrefs.SetInt("bow3buy",0);
				PlayerPrefs.SetInt("bow4buy",0);
				PlayerPrefs.SetInt("bow5buy",0);
				PlayerPrefs.SetInt("bow6buy",0);
				PlayerPrefs.SetInt("NOADDS",0);
				PlayerPrefs.SetInt("ALLBOWS",0);
				PlayerPrefs.SetInt("ALLLEVELS",0);
				
		        
				
		    	hidepopup();
		    }
		     // Closes the popup without touching saved data.
		     if(nobtn.GetScreenRect().Contains(Input.mousePosition)){
		    	hidepopup();
		    }
		}

	    }
	}
}
