/*
 * Runs an in-app store screen with three sliding panels: remove ads, unlock all bows, and unlock
 * all bows and levels. Start sizes the textures to the screen and reads the ownership flags from
 * PlayerPrefs. It then starts the billing plugin, subscribes to its events and asks for the
 * inventory. Update reads taps: next and back slide the panels and change index, and buy starts a
 * purchase for the centred panel. The purchase and inventory callbacks save the unlocks to
 * PlayerPrefs and set the same flags that checkBuyBut uses to show or hide the buy button.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoreScript : MonoBehaviour {

	private GUITexture storebg,noaddimg,bowunlockimg,levelunlockimg,blackbg;	
	private GUITexture buyNoAds,buyAllBows,buyAllBowsLevels;
	private GUITexture homebtn,moregamesbtn,nextbtn,backbtn,buybtn;
	
	/// <summary>
	/// Position of the centred panel in items: 0 is no ads, 1 is all bows and 2 is all bows and
	/// levels. Update keeps it within 0..2.
	/// </summary>
	private int index;
	/// <summary>
	/// Ownership flags, restored from the NOADDS, ALLBOWS and ALLLEVELS keys and set again by the
	/// purchase callbacks.
	/// </summary>
	private bool noadds_active,bows_active,alllevels_active;
	/// <summary>
	/// Set when buttonsClickFunction starts a purchase, and cleared by the success and failure
	/// callbacks. While it is set, that method starts no second purchase.
	/// </summary>
	private bool onTimeclick;
	private bool mgamesclicked;
		
	/// <summary>
	/// Panel positions in viewport units: x 1.2 is off the right edge, -1 is off the left edge, and
	/// 0.42 is the centred slot. Only x is tweened, so y and z keep their starting values.
	/// </summary>
	private Vector3 rightpoint = new Vector3(1.2f,0.25f,1f);
	private Vector3 leftpoint = new Vector3(-1f,0.25f,1f);
	private Vector3 centerpoint = new Vector3(0.42f,0.21f,1f);
	/// <summary>
	/// Panels in index order. Their order of adding in Start must match the sku chosen for each
	/// index.
	/// </summary>
	List <GUITexture>items = new List<GUITexture>();
	
	void Start () {		
		
		
		blackbg  = GameObject.Find("blackbg").guiTexture;
		blackbg.pixelInset = new Rect (0,0,Screen.width,Screen.height);
		blackbg.transform.position = new Vector3(0f,0f,0f);	
				
		storebg = GameObject.Find("storebg").guiTexture;
		// The background is 70% of the screen wide and starts at x 0.15, so it spans 0.15 to 0.85
		// and sits centred.
		storebg.pixelInset = new Rect (0,0,Screen.width * 0.7f,Screen.height);
		storebg.transform.position = new Vector3(0.15f,0f,0.1f);		
		
		nextbtn = GameObject.Find("nextFOB").guiTexture;
		nextbtn.pixelInset = new Rect (0,0,Screen.width * 0.07f ,Screen.width * 0.07f);
		nextbtn.transform.position = new Vector3(0.78f,0.4f,0.5f);
		
		backbtn = GameObject.Find("backFOB").guiTexture;
		backbtn.pixelInset = new Rect (0,0,Screen.width * 0.07f ,Screen.width * 0.07f);
		backbtn.transform.position = new Vector3(0.16f,0.4f,0.5f);
		
		homebtn = GameObject.Find("homebtn").guiTexture;
		homebtn.pixelInset = new Rect (0,0,Screen.width * 0.11f ,Screen.width * 0.11f);
		homebtn.transform.position = new Vector3(0.65f,0.13f,0.5f);
		
		moregamesbtn = GameObject.Find("moregames_btn").guiTexture;
		moregamesbtn.pixelInset = new Rect (0,0,Screen.width * 0.11f ,Screen.width * 0.11f);
		moregamesbtn.transform.position = new Vector3(0.26f,0.13f,0.5f);
		
		buybtn = GameObject.Find("buybtn").guiTexture;
		buybtn.pixelInset = new Rect (0,0,Screen.width * 0.15f ,Screen.width * 0.07f);
		buybtn.transform.position = new Vector3(0.44f,0.03f,0.8f);
		
		buyNoAds = GameObject.Find("noadds").guiTexture;
		buyNoAds.pixelInset = new Rect (0,0,Screen.width*0.17f ,Screen.height*0.47f);
		// Only the no-ads panel starts centred, to match index 0. The other two wait off the left
		// edge.
		buyNoAds.transform.position = centerpoint;
		items.Add(buyNoAds);
		
		buyAllBows = GameObject.Find("unlockbows").guiTexture;
		buyAllBows.pixelInset = new Rect (-12.06f,-4.94f ,Screen.width * 0.217f,Screen.height * 0.494f);
		buyAllBows.transform.position = leftpoint;
		items.Add(buyAllBows);
		
		buyAllBowsLevels = GameObject.Find("unlocklevels").guiTexture;
		buyAllBowsLevels.pixelInset = new Rect (-9f,-25.2f ,Screen.width  * 0.199f,Screen.height* 0.595f);
		buyAllBowsLevels.transform.position = leftpoint;
		items.Add(buyAllBowsLevels);
		
		// GetInt gives 0 for a missing key, so on the first run every flag is false.
		int tmpInt = PlayerPrefs.GetInt("NOADDS");
		if(tmpInt==1)
		{
			noadds_active = true;
		}
		else
		{
			noadds_active = false;
		}
		
		tmpInt = PlayerPrefs.GetInt("ALLBOWS");
		if(tmpInt==1)
		{
			bows_active = true;
		}
		else
		{
			bows_active = false;
		}	
		tmpInt = PlayerPrefs.GetInt("ALLLEVELS");
		if(tmpInt==1)
		{
			alllevels_active = true;
		}
		else
		{
			alllevels_active = false;
		}	
		// With index still 0, this hides the buy button if ads have already been removed.
		checkBuyBut();
		
		
		string publicKey ="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init( publicKey );
	
		// Listen for purchase events
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent +=queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent +=queryInventoryFailedEvent;
		
		onTimeclick = false;
		
		string[] skus = new string[]
		{
			"com.daldalor.fruitobow3d.noads",
			"com.daldalor.fruitobow3d.unlockallbows",
			"com.daldalor.fruitobow3d.unlockallbowsandlevels"
		};
		// Purchases the store already records are written back to PlayerPrefs and the flags
		// through queryInventorySucceededEvent.
		GoogleIAB.queryInventory(skus);
	}


	/// <summary>
	/// Matches the product id to one of the three skus and saves its unlock. The ALL* keys are the
	/// ones Start reads, so ownership survives a restart. Buying bows and levels also sets every
	/// bow key from bow2buy to bow6buy, along with archery2locks.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		onTimeclick = false;
		if( purchase.productId == "com.daldalor.fruitobow3d.noads" ) {
			PlayerPrefs.SetString(gameEnum.NoAds,"true");
			noadds_active = true;	
			PlayerPrefs.SetInt("NOADDS",1);
		}	
		if( purchase.productId == "com.daldalor.fruitobow3d.unlockallbows" ) {
			PlayerPrefs.SetInt("bow2buy",1);
			PlayerPrefs.SetInt("bow3buy",1);
			PlayerPrefs.SetInt("bow4buy",1);
			PlayerPrefs.SetInt("bow5buy",1);
			PlayerPrefs.SetInt("bow6buy",1);
			buyAllBows.gameObject.SetActive(false);
			bows_active = true;
			PlayerPrefs.SetInt("ALLBOWS",1);
		}
		if( purchase.productId == "com.daldalor.fruitobow3d.unlockallbowsandlevels" ) {
			PlayerPrefs.SetInt("archery2locks",12);
			PlayerPrefs.SetInt("bow2buy",1);
			PlayerPrefs.SetInt("bow3buy",1);
			PlayerPrefs.SetInt("bow4buy",1);
			PlayerPrefs.SetInt("bow5buy",1);
			PlayerPrefs.SetInt("bow6buy",1);
			buyAllBowsLevels.gameObject.SetActive(false);
			alllevels_active = true;	
			PlayerPrefs.SetInt("ALLLEVELS",1);
		}
	}
	
	
	/// <summary>
	/// Clears the pending flag so buying can be tried again. It then asks for the inventory, which
	/// brings the flags back in line with what the store reports.
	/// </summary>
	void purchaseFailedEvent( string error )
	{
		onTimeclick = false;
		string[] skus = new string[]
		{
			"com.daldalor.fruitobow3d.noads",
			"com.daldalor.fruitobow3d.unlockallbows",
			"com.daldalor.fruitobow3d.unlockallbowsandlevels"
		};
		GoogleIAB.queryInventory(skus);
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
	}
	
	
	/// <summary>
	/// Repeats the unlock writes of purchaseSucceededEvent for each owned product. The writes just
	/// set values, so owned items can be reported many times without harm.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
	   Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		foreach( GooglePurchase purchase in purchases ) {
			if( purchase.productId == "com.daldalor.fruitobow3d.noads" ) {
				
				PlayerPrefs.SetString(gameEnum.NoAds,"true");
				noadds_active = true;	
				PlayerPrefs.SetInt("NOADDS",1);
			}	
			
			if( purchase.productId == "com.daldalor.fruitobow3d.unlockallbows" ) {
				PlayerPrefs.SetInt("bow2buy",1);
				PlayerPrefs.SetInt("bow3buy",1);
				PlayerPrefs.SetInt("bow4buy",1);
				PlayerPrefs.SetInt("bow5buy",1);
				PlayerPrefs.SetInt("bow6buy",1);
				bows_active = true;
				PlayerPrefs.SetInt("ALLBOWS",1);
				buyAllBows.gameObject.SetActive(false);
			}
			
			if( purchase.productId == "com.daldalor.fruitobow3d.unlockallbowsandlevels" ) {
				PlayerPrefs.SetInt("archery2locks",12);
				PlayerPrefs.SetInt("bow2buy",1);
				PlayerPrefs.SetInt("bow3buy",1);
				PlayerPrefs.SetInt("bow4buy",1);
				PlayerPrefs.SetInt("bow5buy",1);
				PlayerPrefs.SetInt("bow6buy",1);
				alllevels_active = true;	
				PlayerPrefs.SetInt("ALLLEVELS",1);
			}
		}
	}



	/// <summary>
	/// Starts the purchase for the centred panel only when the buy button is visible and no
	/// purchase is pending. It then sets onTimeclick until a callback answers.
	/// </summary>
	void buttonsClickFunction(Vector2 position)
	{
		// Tests the live mouse position rather than the position argument.
		if(homebtn.GetScreenRect().Contains(Input.mousePosition))
		{		
			Application.LoadLevelAsync("menupage");
		}
		if(index == 0)
		{
			if(buybtn.GetScreenRect().Contains(position) && !onTimeclick )
			{
				if(buybtn.gameObject.activeInHierarchy)
				{
				Debug.Log("no ads click 11111111");
				//NoAds Purchase	
				GoogleIAB.purchaseProduct("com.daldalor.fruitobow3d.noads","payload that gets stored and returned");
					onTimeclick = true;
				}	
			}

		}
		if(index == 1)
		{
			if(buybtn.GetScreenRect().Contains(position) && !onTimeclick )
			{
				if(buybtn.gameObject.activeInHierarchy)
				{
				Debug.Log("no ads click 22222");
				GoogleIAB.purchaseProduct("com.daldalor.fruitobow3d.unlockallbows","payload that gets stored and returned");
					onTimeclick = true;
				}	
			}
		}	
		if(index == 2)
		{
			if(buybtn.GetScreenRect().Contains(position) && !onTimeclick )
			{
				if(buybtn.gameObject.activeInHierarchy)
				{
				Debug.Log("no ads click 3333333");
					
				GoogleIAB.purchaseProduct("com.daldalor.fruitobow3d.unlockallbowsandlevels","payload that gets stored and returned");
				
				onTimeclick = true;	
				}	
			}
		}
	}

	
	/// <summary>
	/// Shows the buy button only when the centred item is not owned yet. For example, index 1 with
	/// bows_active true hides it.
	/// </summary>
	void checkBuyBut()
	{
		if(index == 0)
			{
				buybtn.gameObject.SetActive(!noadds_active);	
			}
			if(index == 1)
			{
				if(!bows_active)
				{
				buybtn.gameObject.SetActive(true);	
					
				}
				else
				{
				buybtn.gameObject.SetActive(false);	
					
				}
			}
			if(index == 2)
			{
				if(! alllevels_active)
				{
				buybtn.gameObject.SetActive(true);	
					
				}
				else
				{
				buybtn.gameObject.SetActive(false);	
					
				}
			}
	}
	
	void Update () {	
		
		if(Input.GetMouseButtonDown(0))
		{				
			 // Next, going from index 0 to 1, sends items[0] right and brings items[1] to the
			 // centre over 1 second. The index<=1 check stops at 2, so items[index] stays in
			 // range.
			 if(nextbtn.GetScreenRect().Contains(Input.mousePosition) && index<=1)
			 {
				index =index +1;
				iTween.MoveTo(items[index-1].gameObject,iTween.Hash("x",rightpoint.x,"time",1));
				iTween.MoveTo(items[index].gameObject,iTween.Hash("x",centerpoint.x,"time",1));
				checkBuyBut();
			 }
			
			// Back reverses this. Going from 1 to 0, items[1] returns to the left and items[0]
			// comes to the centre.
			if(backbtn.GetScreenRect().Contains(Input.mousePosition) && index>0)
			 {
				index =index -1;
				iTween.MoveTo(items[index+1].gameObject,iTween.Hash("x",leftpoint.x,"time",1));
				iTween.MoveTo(items[index].gameObject,iTween.Hash("x",centerpoint.x,"time",1));
				checkBuyBut();
			 }
			
			if(homebtn.GetScreenRect().Contains(Input.mousePosition))
			{
				Application.LoadLevel("menuFOB");
			}
			if(moregamesbtn.GetScreenRect().Contains(Input.mousePosition))
			{
			}	
			// Before starting a purchase, checks that the centred product is not already owned.
			if(buybtn.GetScreenRect().Contains(Input.mousePosition))
			 {
				if (index ==0 && !noadds_active)
				{
					print("clickd on buy no adds item.. ");
					GoogleIAB.purchaseProduct("com.daldalor.fruitobow3d.noads","payload that gets stored and returned");
				}
				if (index ==1 && !bows_active)
				{
					print("clickd on buy bows.... ");
					GoogleIAB.purchaseProduct("com.daldalor.fruitobow3d.unlockallbows","payload that gets stored and returned");
				}
				if (index ==2 && !alllevels_active)
				{
					print("clickd on buy bows and levels.... ");
					GoogleIAB.purchaseProduct("com.daldalor.fruitobow3d.unlockallbowsandlevels","payload that gets stored and returned");
				}
				
			} 
			
			
		}
	}
}
