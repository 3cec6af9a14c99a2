/*
 * Drives a settings screen built from GUITextures: Start sizes each texture as a share of the
 * screen, places most of it off screen and slides or fades it into view with iTween. Hidden
 * elements are parked at negative x rather than disabled, so showing or hiding something means
 * moving it. A sound on/off pair keeps exactly one button on screen, and a reset confirmation
 * popup is shown or hidden by showpopup and hidepopup. Update reads one click per press and routes
 * it by the popup flag: while the popup is up only yes and no respond, otherwise the back, reset
 * and sound buttons do.
 */
using UnityEngine;

public class settingsController : MonoBehaviour {
	//references;
	public GUITexture bg;
	public GUITexture title;
	public GUITexture glow;
	public GUITexture bookbg;
	public GUITexture bribevia_title;
	public GUITexture copyrights;
	public GUITexture backbtn;
	public GUITexture fb;
    /// <summary>
    /// True while the reset popup is on screen; it decides which set of buttons Update tests.
    /// </summary>
    bool popup;
	/// <summary>
	/// These are looked up by object name in Start, so the scene must contain objects with those
	/// exact names, each carrying a GUITexture.
	/// </summary>
	GUITexture soundoff,soundon,resetbtn,blackbg,popupbg,yesbtn,nobtn;

	void Start () {
      // Positions are in viewport units (0 to 1) while pixelInset is in pixels, so the texture's
      // size follows the screen but its anchor does not.
      bg.pixelInset=new Rect(0,0,Screen.width,Screen.height);
	  bg.transform.position = new Vector3(0,0,0);
	     iTween.FadeTo(bg.gameObject,iTween.Hash("alpha",0.60f,"time",0.8f));

	  glow.pixelInset = new Rect(0,0,Screen.width*0.25f,Screen.height*0.35f);
	  glow.transform.position = new Vector3(0.37f,0.76f,0.1f); 
	    iTween.FadeTo(glow.gameObject,iTween.Hash("alpha",0.60f,"time",0.8f,"delay",0.5f));

	         title.pixelInset=new Rect(0,0,Screen.width*0.45f,Screen.height*0.17f);
		     // Starts at y 1.79, above the top edge, and drops by 1.0 to rest at 0.79 after the
		     // 0.8 s delay.
		     title.transform.position = new Vector3(0.27f,1.79f,0.2f);
		    iTween.MoveTo(title.gameObject,iTween.Hash("y",0.79f,"time",0.8f,"delay",0.8f)); 

		 bookbg.pixelInset = new Rect(0,0,Screen.width*0.6f,Screen.height*0.75f);
		  bookbg.transform.position=new Vector3(0.21f,0.09f,0.2f);
		    iTween.FadeTo(bookbg.gameObject,iTween.Hash("alpha",0.50f,"time",0.5f,"delay",0.5f));

		bribevia_title.pixelInset = new Rect(0,0,Screen.width*0.2f,Screen.height*0.23f);
		 bribevia_title.transform.position=new Vector3(0.28f,1.36f,0.2f);
		   iTween.MoveTo(bribevia_title.gameObject,iTween.Hash("y",0.36f,"time",0.8f,"delay",1.3f)); 


		  copyrights.pixelInset = new Rect(0,0,Screen.width*0.15f,Screen.height*0.1f);
		   // Starts below the screen at y -1.36 and rises 1.72 to y 0.36, the same resting height
		   // as bribevia_title.
		   copyrights.transform.position=new Vector3(0.54f,-1.36f,0.3f);
		     iTween.MoveTo(copyrights.gameObject,iTween.Hash("y",0.36f,"time",0.8f,"delay",1.3f)); 

	   fb.pixelInset = new Rect(0,0,Screen.width*0.06f,Screen.height*0.1f);
		fb.transform.position=new Vector3(0.584f,1.53f,2);
		  iTween.MoveTo(fb.gameObject,iTween.Hash("y",0.53f,"time",0.8f,"delay",1.5f)); 

		backbtn.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.height*0.11f);
		backbtn.transform.position=new Vector3(0.47f,-1.02f,0.3f);
		 // Rises from y -1.02 to 0.02, the same resting height the sound buttons use.
		 iTween.MoveTo(backbtn.gameObject,iTween.Hash("y",0.02f,"time",0.8f,"delay",1f)); 

		// GameObject.Find returns null when no object has this name, which would make the next
		// line throw.
		resetbtn = GameObject.Find("resetbtn").guiTexture;
	    // Both sides are scaled from Screen.width, so this button keeps its shape whatever the
	    // aspect ratio.
	    resetbtn.pixelInset = new Rect(0,0,Screen.width*0.072f,Screen.width*0.066f);
		resetbtn.transform.position=new Vector3(0.6f,-1.01f,2);
		iTween.MoveTo(resetbtn.gameObject,iTween.Hash("y",0.01f,"time",0.5f,"delay",1f));

		blackbg = GameObject.Find("lc_bg_black").guiTexture;
	   blackbg.pixelInset=new Rect(0,0,Screen.width*1.3f,Screen.height*1.3f);

        popupbg = GameObject.Find("popupbg").guiTexture;
	     popupbg.pixelInset=new Rect(0,0,Screen.width*0.45f,Screen.height*0.50f);

	     yesbtn = GameObject.Find("yesbtn").guiTexture;
	      yesbtn.pixelInset = new Rect(0,0,Screen.width*0.1f,Screen.width*0.05f);

		  nobtn = GameObject.Find("nobtn").guiTexture;
	      nobtn.pixelInset = new Rect(0,0,Screen.width*0.1f,Screen.width*0.05f);

		soundoff = GameObject.Find("soundoff").guiTexture;
	     soundoff.pixelInset = new Rect(0,0,Screen.width*0.07f,Screen.width*0.065f);
	    // Only a volume of exactly 1 counts as sound on; then soundoff is parked at x -2.35 and
	    // only soundon slides in.
	    if(AudioListener.volume == 1){
	  soundoff.transform.position=new Vector3(-2.35f,-1.02f,1);
	   }
		else{
	  soundoff.transform.position=new Vector3(0.35f,-1.02f,1);
	     iTween.MoveTo(soundoff.gameObject,iTween.Hash("y",0.02f,"time",0.5f,"delay",1f));
	   }

	  soundon = GameObject.Find("soundon").guiTexture;
	     soundon.pixelInset = new Rect(0,0,Screen.width*0.07f,Screen.width*0.065f);
	    if(AudioListener.volume == 1){
		  	    soundon.transform.position=new Vector3(0.35f,-1.02f,2);
	   iTween.MoveTo(soundon.gameObject,iTween.Hash("y",0.02f,"time",0.5f,"delay",1f));
	   }
		else{
	  // Parked at the resting height 0.02, so clicking soundoff later only has to change x.
	  soundon.transform.position=new Vector3(-2.35f,0.02f,2);}

		// Must stay after the Find calls above, since it moves blackbg, popupbg, yesbtn and nobtn.
		hidepopup();
	}
	/// <summary>
	/// The rising z values 9, 10 and 11 keep the dim layer, panel and buttons in this draw order.
	/// </summary>
	void showpopup(){
		blackbg.transform.position = new Vector3(-0.15f,0,9);
		popupbg.transform.position = new Vector3 (0.27f,0.26f,10);
		yesbtn.transform.position = new Vector3 (0.37f,0.33f,11);
		nobtn.transform.position = new Vector3 (0.52f,0.33f,11);
		
        popup = true;
	}

	/// <summary>
	/// Uses the same y and z as showpopup and only shifts x to negative values, so each element
	/// leaves the view but keeps its layer.
	/// </summary>
	void hidepopup(){
	blackbg.transform.position = new Vector3(-3.15f,0,9);	
	popupbg.transform.position = new Vector3 (-2.27f,0.26f,10);
	yesbtn.transform.position = new Vector3 (-2.37f,0.33f,11);
	nobtn.transform.position = new Vector3 (-2.52f,0.33f,11);
	popup = false;
	}
	void Update () {
	// GetMouseButtonDown is true only on the frame the press begins, so holding the button does
	// not repeat an action.
	if(Input.GetMouseButtonDown(0)){
          if(!popup){
	     	if(fb.GetScreenRect().Contains(Input.mousePosition)){

	    	}
	    	// LoadLevel does not end this method, so the remaining checks below still run for this
	    	// same click.
	    	if(backbtn.GetScreenRect().Contains(Input.mousePosition)){
	    		Application.LoadLevel("menupage");
	    	}

          if(resetbtn.GetScreenRect().Contains(Input.mousePosition)){
	    	showpopup();
	    	}
		// Visible soundoff means sound is muted; clicking it unmutes and swaps the two buttons.
		// The else-if matters: soundon lands on the same spot, and a plain if would catch the same
		// click and mute again.
		if(soundoff.GetScreenRect().Contains(Input.mousePosition)){
                 soundoff.transform.position=new Vector3(-2.35f,0.02f,2);
				  soundon.transform.position=new Vector3(0.35f,0.02f,1);
			      AudioListener.volume = 1;
			     GameController.mute=false;
	    	}else if(soundon.GetScreenRect().Contains(Input.mousePosition)){
			   soundon.transform.position=new Vector3(-2.35f,0.02f,2);
				  soundoff.transform.position=new Vector3(0.35f,0.02f,1);
			      AudioListener.volume = 0;
			     GameController.mute=true;
			}
		}else{
		    // Confirming wipes progress: level locks go back to 1, saved score and money to 0, and
		    // the bow2 to bow6 purchases are cleared, with the GameController statics set to
		    // match.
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
		    	hidepopup();
		    }
		     // Declining only closes the popup and writes nothing.
		     if(nobtn.GetScreenRect().Contains(Input.mousePosition)){
		    	hidepopup();
		    }
		}

	    }
	}
}
