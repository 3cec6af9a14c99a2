/*
 * Runs a level picker that shows one level icon at a time and slides icons in from either side on
 * the next and back buttons. Start reads the saved unlock count into the static locks array, lays
 * out every GUITexture as a fraction of the screen size, and parks all icons except the first off
 * to the right, hidden and fully transparent. Update handles each mouse release: next or back
 * starts a half-second iTween slide and fade, and Invoke then calls tweenComplete or
 * tweenComplete2 to hide the old icon, move currentIndex and show the lock overlay if needed.
 * Clicking an unlocked, visible icon stores a level number in GameController.leveltoload and loads
 * the "upgradeFOB" scene; home loads "menuFOB".
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SelectLevel_FOB : MonoBehaviour
{
	GUITexture blackbg;
	GUITexture selv_bg;
	GUITexture selv_back, selv_home, selv_next;
	
	ButtonClickSoundScript btnsound;
	
	
	/// <summary>
	/// Viewport positions where x and y run from 0 to 1; the three differ only in x, so a tween on
	/// "x" alone moves an icon between the slots.
	/// </summary>
	Vector3 centerpos = new Vector3(.37f,.25f,3);
	Vector3 leftpos = new Vector3(.25f,.25f,3);
	Vector3 rightpos = new Vector3(.49f,.25f,3);
	
	/// <summary>
	/// Filled in the Inspector; Start and Update index entries 0 through 9, so the list needs at
	/// least ten icons.
	/// </summary>
	public List<GUITexture> iconssyms = new List<GUITexture>();
	/// <summary>
	/// Static, so it outlives scene loads and is shared by every instance; true means locked. Only
	/// index 0 starts unlocked, and Start overwrites it only when the saved value is between 1 and
	/// 14.
	/// </summary>
	public static bool[] locks = {false,true,true,true,true,true,true,true,true,true,true,true,true,true,true,true};
	GUITexture selobj1,icon1,lock2,lock3,lock4,lock5,lock6,lock7,lock8,lock9,lock10,lockIcon;
	GUITexture backbtn,loadingpage;
	
	/// <summary>
	/// Start resets this to 0, so the initializer value is never used for navigation.
	/// </summary>
	int currentIndex=1;
	
	/// <summary>
	/// Set false while a slide is running so next and back cannot start another tween before the
	/// Invoke callback restores it.
	/// </summary>
	bool clickready = true;
	
	
	void Start () {
		btnsound=GameObject.Find("buttonclick").GetComponent<ButtonClickSoundScript>();
		
		// PlayerPrefs.GetInt returns 0 for a missing key, which matches none of the branches and
		// leaves locks as it is. For example, a saved 3 marks indexes 0 to 2 unlocked and 3 to 15
		// locked.
		int unlock = PlayerPrefs.GetInt("archery2locks");
		if(unlock==1){
			locks[0]=false;
			locks[1]=true;
			locks[2]=true;
			locks[3]=true;
			locks[4]=true;
			locks[5]=true;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==2){
			locks[0]=false;
			locks[1]=false;
			locks[2]=true;
			locks[3]=true;
			locks[4]=true;
			locks[5]=true;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==3){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=true;
			locks[4]=true;
			locks[5]=true;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==4){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=true;
			locks[5]=true;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==5){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=true;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==6){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=true;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==7){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=true;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==8){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=true;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==9){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=true;
			locks[10]=true;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==10){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==11){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=true;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==12){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=false;
			locks[12]=true;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==13){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=false;
			locks[12]=false;
			locks[13]=true;
			locks[14]=true;
			locks[15]=true;
		}else if(unlock==14){
			locks[0]=false;
			locks[1]=false;
			locks[2]=false;
			locks[3]=false;
			locks[4]=false;
			locks[5]=false;
			locks[6]=false;
			locks[7]=false;
			locks[8]=false;
			locks[9]=false;
			locks[10]=false;
			locks[11]=false;
			locks[12]=false;
			locks[13]=false;
			locks[14]=true;
			locks[15]=true;
		}
		
				// Turned off so only one touch is tracked and mouse-button checks in Update see a
				// single pointer.
				Input.multiTouchEnabled = false;
		
        lockIcon = GameObject.Find("lock").guiTexture;
		// The lock overlay is sized from screen width for both axes, so it keeps the same shape on
		// any aspect ratio, and it starts hidden because icon 0 is always unlocked by the time it
		// is shown.
		lockIcon.pixelInset = new Rect(0,0,Screen.width*.12f, Screen.width*.13f);
		// For GUITexture the z value sets draw order: blackbg at 1, selv_bg at 2, buttons and
		// icons at 3, and the lock at 5 on top.
		lockIcon.transform.position=new Vector3(.5f,.2f,5);
		lockIcon.gameObject.SetActive(false);
		
        blackbg = GameObject.Find("blackbg").guiTexture;
		// pixelInset is in pixels, so each element's size is recomputed from Screen.width and
		// Screen.height every time the scene starts.
		blackbg.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		blackbg.transform.position=new Vector3(0,0,1);

        selv_bg = GameObject.Find("selv_bg").guiTexture;
		selv_bg.pixelInset = new Rect (0, 0, Screen.width*.641f, Screen.height*0.95f);
		selv_bg.transform.position=new Vector3(.16f,.03f,2);
		

		selv_back = GameObject.Find("selv_back").guiTexture;
		selv_back.pixelInset = new Rect (0, 0, Screen.width*0.096f, Screen.height*.169f);
		selv_back.transform.position=new Vector3(.2f,.36f,3);
		
		selv_next = GameObject.Find("selv_next").guiTexture;
		selv_next.pixelInset = new Rect (0, 0, Screen.width*0.096f, Screen.height*.169f);
		selv_next.transform.position=new Vector3(.67f,.36f,3);

		selv_home = GameObject.Find("selv_home").guiTexture;
		selv_home.pixelInset = new Rect (0, 0, Screen.width*.119f, Screen.height*.21f);
		selv_home.transform.position=new Vector3(.43f,.02f,3);
		
	    // All ten icons share one size, so they line up exactly when they swap places in the
	    // centre slot.
	    iconssyms[0].pixelInset = new Rect (0, 0, Screen.width*.25f, Screen.height*.497f);
	    iconssyms[1].pixelInset = new Rect (0, 0, Screen.width*.25f, Screen.height*.497f);
	    iconssyms[2].pixelInset = new Rect (0, 0, Screen.width*.25f, Screen.height*.497f);
	    iconssyms[3].pixelInset = new Rect (0, 0, Screen.width*.25f, Screen.height*.497f);
	    iconssyms[4].pixelInset = new Rect (0, 0, Screen.width*.25f, Screen.height*.497f);
	    iconssyms[5].pixelInset = new Rect (0, 0, Screen.width*.25f, Screen.height*.497f);
	    iconssyms[6].pixelInset = new Rect (0, 0, Screen.width*.25f, Screen.height*.497f);
	    iconssyms[7].pixelInset = new Rect (0, 0, Screen.width*.25f, Screen.height*.497f);
	    iconssyms[8].pixelInset = new Rect (0, 0, Screen.width*.25f, Screen.height*.497f);
	    iconssyms[9].pixelInset = new Rect (0, 0, Screen.width*.25f, Screen.height*.497f);
		
		
	    // Only icon 0 begins centred and visible; every other icon waits at rightpos, which is
	    // where a next slide starts from.
	    iconssyms[0].transform.position = centerpos;
		
		iconssyms[1].transform.position = rightpos;
		iconssyms[1].gameObject.SetActive(false);
		// Color is a struct, so it must be copied, changed and assigned back; alpha 0 lets the
		// FadeTo in Update bring the icon in from fully transparent.
		Color c1=iconssyms[1].color;c1.a=0;iconssyms[1].color=c1;
		
		iconssyms[2].transform.position = rightpos;
		iconssyms[2].gameObject.SetActive(false);
		Color c2=iconssyms[2].color;c2.a=0;iconssyms[2].color=c2;
		
		iconssyms[3].transform.position = rightpos;
		iconssyms[3].gameObject.SetActive(false);
		Color c3=iconssyms[3].color;c3.a=0;iconssyms[3].color=c3;
		
		iconssyms[4].transform.position = rightpos;
		iconssyms[4].gameObject.SetActive(false);
		Color c4=iconssyms[4].color;c4.a=0;iconssyms[4].color=c4;

		iconssyms[5].transform.position = rightpos;
		iconssyms[5].gameObject.SetActive(false);
		Color c5=iconssyms[5].color;c5.a=0;iconssyms[5].color=c5;

		iconssyms[6].transform.position = rightpos;
		iconssyms[6].gameObject.SetActive(false);
		Color c6=iconssyms[6].color;c6.a=0;iconssyms[6].color=c6;

		iconssyms[7].transform.position = rightpos;
		iconssyms[7].gameObject.SetActive(false);
		Color c7=iconssyms[7].color;c7.a=0;iconssyms[7].color=c7;

		iconssyms[8].transform.position = rightpos;
		iconssyms[8].gameObject.SetActive(false);
		Color c8=iconssyms[8].color;c8.a=0;iconssyms[8].color=c8;

		iconssyms[9].transform.position = rightpos;
		iconssyms[9].gameObject.SetActive(false);
		Color c9=iconssyms[9].color;c9.a=0;iconssyms[9].color=c9;
		
		
		// Keeps the icon shown first and the navigation index in step at 0.
		currentIndex=0;
		clickready=true;
	}
	
	/// <summary>
	/// Called by Invoke 0.5 s after a next slide, matching the tween time. The icon is hidden
	/// before currentIndex moves, while the index still points at the one that slid out to the
	/// left; then the lock overlay follows the new icon's entry in locks.
	/// </summary>
	void tweenComplete(){
		iconssyms[currentIndex].gameObject.SetActive(false);
		currentIndex++;
		lockIcon.gameObject.SetActive(locks[currentIndex]);
		clickready=true;
	}
	/// <summary>
	/// Same as tweenComplete for a back slide: it hides the icon that left to the right and steps
	/// currentIndex down.
	/// </summary>
	void tweenComplete2(){
		iconssyms[currentIndex].gameObject.SetActive(false);
		currentIndex--;
		lockIcon.gameObject.SetActive(locks[currentIndex]);
		clickready=true;
	}

	void Update () {

		// Everything below runs only in the frame the primary button or touch is released, and
		// Input.mousePosition and GetScreenRect both use screen pixels.
		if(Input.GetMouseButtonUp(0)){
			
			// The currentIndex < 9 check keeps currentIndex+1 within the ten icons. The outgoing
			// icon fades in 0.25 s, half its 0.5 s move, so it is gone before it reaches leftpos.
			if(clickready){if(selv_next.GetScreenRect().Contains(Input.mousePosition)){if(currentIndex<9){
					btnsound.playButtonSound();
					clickready=false;
					iTween.MoveTo(iconssyms[currentIndex].gameObject,iTween.Hash("x",leftpos.x,"time",.5f));
					iTween.FadeTo(iconssyms[currentIndex].gameObject,iTween.Hash("alpha",0,"time",.25f));
					iconssyms[currentIndex+1].gameObject.SetActive(true);
					iTween.MoveTo(iconssyms[currentIndex+1].gameObject,iTween.Hash("x",centerpos.x,"time",.5f));
					iTween.FadeTo(iconssyms[currentIndex+1].gameObject,iTween.Hash("alpha",1,"time",.5f));
					
					// The lock is hidden during the slide and shown again by tweenComplete
					// according to the new icon's lock state.
					lockIcon.gameObject.SetActive(false);
					
					Invoke("tweenComplete",.5f);
				
			}}}
			// Checked after next in the same frame, but clickready is already false if next just
			// fired, so only one slide can start per release.
			if(clickready){if(selv_back.GetScreenRect().Contains(Input.mousePosition)){if(currentIndex>0){
					btnsound.playButtonSound();
					clickready=false;
					iTween.MoveTo(iconssyms[currentIndex].gameObject,iTween.Hash("x",rightpos.x,"time",.5f));
					iTween.FadeTo(iconssyms[currentIndex].gameObject,iTween.Hash("alpha",0,"time",.25f));
					iconssyms[currentIndex-1].gameObject.SetActive(true);
					iTween.MoveTo(iconssyms[currentIndex-1].gameObject,iTween.Hash("x",centerpos.x,"time",.5f));
					iTween.FadeTo(iconssyms[currentIndex-1].gameObject,iTween.Hash("alpha",1,"time",.5f));
					
					lockIcon.gameObject.SetActive(false);
					
					Invoke("tweenComplete2",.5f);
			
			}}}
			
			// Home is not gated by clickready and works even during a slide.
			if(selv_home.GetScreenRect().Contains(Input.mousePosition)){Application.LoadLevel("menuFOB");}
			
			// An icon responds only if its level is unlocked, it is active and its alpha is above
			// 0.5, so a hidden icon or one still fading in cannot be chosen.
			if(!locks[0]){if(iconssyms[0].gameObject.activeInHierarchy){
			if(iconssyms[0].color.a>.5f){
				if(iconssyms[0].GetScreenRect().Contains(Input.mousePosition)){
				// The level stored is not always index+1: icons 0 to 9 map to levels 1, 2, 3, 5,
				// 6, 7, 9, 10, 11 and 12.
				GameController.leveltoload=1;
				Application.LoadLevel("upgradeFOB");
				
			}}}}
			
			if(!locks[1]){if(iconssyms[1].gameObject.activeInHierarchy){
			if(iconssyms[1].color.a>.5f){
				if(iconssyms[1].GetScreenRect().Contains(Input.mousePosition)){
				GameController.leveltoload=2;
				Application.LoadLevel("upgradeFOB");
				
			}}}}

			if(!locks[2]){if(iconssyms[2].gameObject.activeInHierarchy){
			if(iconssyms[2].color.a>.5f){
				if(iconssyms[2].GetScreenRect().Contains(Input.mousePosition)){
				GameController.leveltoload=3;
				Application.LoadLevel("upgradeFOB");
				
			}}}}

			if(!locks[3]){if(iconssyms[3].gameObject.activeInHierarchy){
			if(iconssyms[3].color.a>.5f){
				if(iconssyms[3].GetScreenRect().Contains(Input.mousePosition)){
				// Icon 3 sends level 5, so levels 4 and 8 are never chosen from this screen.
				GameController.leveltoload=5;
				Application.LoadLevel("upgradeFOB");
				
			}}}}

			if(!locks[4]){if(iconssyms[4].gameObject.activeInHierarchy){
			if(iconssyms[4].color.a>.5f){
				if(iconssyms[4].GetScreenRect().Contains(Input.mousePosition)){
				GameController.leveltoload=6;
				Application.LoadLevel("upgradeFOB");
				
			}}}}

			if(!locks[5]){if(iconssyms[5].gameObject.activeInHierarchy){
			if(iconssyms[5].color.a>.5f){
				if(iconssyms[5].GetScreenRect().Contains(Input.mousePosition)){
				GameController.leveltoload=7;
				Application.LoadLevel("upgradeFOB");
				
			}}}}

			if(!locks[6]){if(iconssyms[6].gameObject.activeInHierarchy){
			if(iconssyms[6].color.a>.5f){
				if(iconssyms[6].GetScreenRect().Contains(Input.mousePosition)){
				GameController.leveltoload=9;
				Application.LoadLevel("upgradeFOB");
				
			}}}}

			if(!locks[7]){if(iconssyms[7].gameObject.activeInHierarchy){
			if(iconssyms[7].color.a>.5f){
				if(iconssyms[7].GetScreenRect().Contains(Input.mousePosition)){
				GameController.leveltoload=10;
				Application.LoadLevel("upgradeFOB");
				
			}}}}

			if(!locks[8]){if(iconssyms[8].gameObject.activeInHierarchy){
			if(iconssyms[8].color.a>.5f){
				if(iconssyms[8].GetScreenRect().Contains(Input.mousePosition)){
				GameController.leveltoload=11;
				Application.LoadLevel("upgradeFOB");
				
			}}}}

			if(!locks[9]){if(iconssyms[9].gameObject.activeInHierarchy){
			if(iconssyms[9].color.a>.5f){
				if(iconssyms[9].GetScreenRect().Contains(Input.mousePosition)){
				// The last icon, index 9, loads level 12 after the same unlock, visibility and
				// alpha checks.
				GameController.leveltoload=12;
				Application.LoadLevel("upgradeFOB");
				
			}}}}
			
		}
	}
}
