/*
 * Runs a bow upgrade screen where the player pages through a carousel of bow images, buys bows
 * with saved money, picks the active bow, and leaves for a level, the menu or the store. Start
 * copies the purchase flags, score and money from PlayerPrefs into static fields and
 * GameController, then sizes and places every GUI element relative to the screen. Update turns
 * each mouse press into a carousel move (which calls showBowInfo to refresh the cost and status
 * text), a scene load, or a bow click passed to selectBowOnCondition. showBowInfo only reports
 * whether a bow is owned or affordable; selectBowOnCondition spends money, sets
 * BowSwitcher.currentBow and writes PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class bowupgradeScriptFOB : MonoBehaviour
{
    GUITexture background;
    GUITexture blackbg;
    GUITexture bw1;
    GUITexture bw2;
    GUITexture bw3;
    GUITexture bw4;
    GUITexture bw5;
    GUITexture bw6;     
    
    
    GUITexture info1;
    GUITexture info2;
    GUITexture info3;
    GUITexture info4;
    GUITexture info5;
    GUITexture info6;
    GUITexture availabletxt;
    GUITexture costtxt;
    GUITexture buybtn;
    GUITexture equip;
    GUITexture equiped;
    GUITexture nextbow;
    GUITexture prevbow;
    GUITexture storebtn;
    GUITexture nextbtn;


    GUIText bowcost;
    GUIText money;
    GUITexture loadingpage;

    /// <summary>
    /// Prices are compared against GameController.moneyavailable; bow 1 has no price here and is
    /// always shown as "FREE".
    /// </summary>
    int bow2cost = 3000;
    int bow3cost = 5000;
    int bow4cost = 10000;
    int bow5cost = 15000;
    int bow6cost = 20000;

    /// <summary>
    /// Viewport positions, where 0..1 spans the screen: centerpos shows the current bow, while
    /// leftpos and rightpos (x of -1.35 and 1.35) park the other bows off screen.
    /// </summary>
    Vector3 centerpos = new Vector3(0.31f,0.14f,1);
    Vector3 leftpos = new Vector3(-1.35f,0.25f,1);
    Vector3 rightpos = new Vector3(1.35f,0.25f,1);
    /// <summary>
    /// Filled in the Inspector; the code reads indexes 0 to 4, so it needs at least five entries,
    /// and index i holds bow number i+1.
    /// </summary>
    public List<GUITexture> bows = new List<GUITexture>();

    /// <summary>
    /// 1-based bow number set by showBowInfo or by a click in Update, then read by
    /// selectBowOnCondition.
    /// </summary>
    int bow_to_select;
    GUIText statustext;
    GUITexture statusbox;
    GUITexture homebtn;

    /// <summary>
    /// Static, so the flags outlive this screen for the rest of the run; Start reloads them from
    /// PlayerPrefs each time the screen opens.
    /// </summary>
    public static bool bow2purchased = false;
    public static bool bow3purchased = false;
    public static bool bow4purchased = false;
    public static bool bow5purchased = false;
    public static bool bow6purchased = false;
    /// <summary>
    /// 0-based index into bows of the bow now at centerpos; Update keeps it within 0..4.
    /// </summary>
    int cindex;
    
    ButtonClickSoundScript btnsound;
    
    void Start()
    {
        btnsound = GameObject.Find("buttonclick").GetComponent<ButtonClickSoundScript>();

        print("PlayerPrefs.GetInt bow1buy : "+ PlayerPrefs.GetInt("bow2buy"));
        print("PlayerPrefs.GetInt bow2buy : "+ PlayerPrefs.GetInt("bow2buy"));
        print("PlayerPrefs.GetInt bow3buy : "+ PlayerPrefs.GetInt("bow2buy"));
        print("PlayerPrefs.GetInt bow4buy : "+ PlayerPrefs.GetInt("bow2buy"));
        print("PlayerPrefs.GetInt bow5buy : "+ PlayerPrefs.GetInt("bow2buy"));
        
        // PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install each bow reads as
        // not purchased.
        if(PlayerPrefs.GetInt("bow2buy") == 1){
            bow2purchased = true;
        }else{
            bow2purchased = false;
        }
        if(PlayerPrefs.GetInt("bow3buy") == 1){
            bow3purchased = true;
        }else{
            bow3purchased = false;
        }

        if(PlayerPrefs.GetInt("bow4buy") == 1){
            bow4purchased = true;
        }else{
            bow4purchased = false;
        }

        if(PlayerPrefs.GetInt("bow5buy") == 1){
            bow5purchased = true;
        }else{
            bow5purchased = false;
        }

        if(PlayerPrefs.GetInt("bow6buy") == 1){
            bow6purchased = true;
        }else{
            bow6purchased = false;
        }

        // A missing or non-positive saved value becomes 0; money below follows the same rule.
        if (PlayerPrefs.GetInt("archery2score") > 0) {
            GameController.totalscore = PlayerPrefs.GetInt("archery2score");
        }else{
            GameController.totalscore = 0;
        }

        if (PlayerPrefs.GetInt("archery2money") > 0) {
            GameController.moneyavailable = PlayerPrefs.GetInt("archery2money");
        }else{
            GameController.moneyavailable = 0;
        }

        background = GameObject.Find("upgradeBG").guiTexture;
        // pixelInset is in pixels and scales with the screen, while transform.position is in
        // viewport units and its z sets draw order, higher on top.
        background.pixelInset = new Rect(0,0,Screen.width*0.65f,Screen.height);
        background.transform.position = new Vector3(0.18f,0.02f,0);

        nextbow = GameObject.Find("nextFOB").guiTexture;
        // Both sides come from Screen.width, so the button stays square on any aspect ratio; on a
        // 1280-pixel-wide screen it is 89.6 pixels on a side.
        nextbow.pixelInset = new Rect(0,0,Screen.width*0.07f,Screen.width*0.07f);
        nextbow.transform.position = new Vector3(0.8f,0.4f,0.5f);

        prevbow = GameObject.Find("backFOB").guiTexture;
        prevbow.pixelInset = new Rect(0,0,Screen.width*0.07f,Screen.width*0.07f);
        prevbow.transform.position = new Vector3(0.16f,0.4f,0.5f);

        availabletxt = GameObject.Find("availableMoneyFOB").guiTexture;
        availabletxt.pixelInset = new Rect(0,0,Screen.width*0.19f,Screen.width*0.07f);
        availabletxt.transform.position = new Vector3(0.76f,0.85f,1f);

        statusbox = GameObject.Find("statusBOXFOB").guiTexture;
        statusbox.pixelInset = new Rect(0,0,Screen.width*0.195f,Screen.width*0.06f);
        statusbox.transform.position = new Vector3(0.41f,0.07f,1f);

        homebtn = GameObject.Find("homeFOB").guiTexture;
        homebtn.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.width*0.08f);
        homebtn.transform.position = new Vector3(0.01f,0.01f,1f);

        nextbtn = GameObject.Find("continueFOB").guiTexture;
        nextbtn.pixelInset = new Rect(0,0,Screen.width*0.13f,Screen.width*0.12f);
        nextbtn.transform.position = new Vector3(0.88f,0.0f,1);

        storebtn = GameObject.Find("storeFOB").guiTexture;        
        storebtn.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.width*0.08f);
        storebtn.transform.position = new Vector3(0.12f,0.01f,1f);
        
        money = GameObject.Find("money").guiText;      
        // Font size follows screen height: at 720 pixels, 720 × 0.06 = 43.2, rounded to 43.
        money.fontSize = Mathf.RoundToInt(Screen.height*0.06f);  
        money.transform.position = new Vector3(0.84f,0.91f,3f);
        money.text = GameController.moneyavailable.ToString();

        bowcost = GameObject.Find("bowcost").guiText;        
        bowcost.fontSize = Mathf.RoundToInt(Screen.height*0.06f);
        bowcost.transform.position = new Vector3(0.5f,0.775f,3f);
        bowcost.text = "FREE";

        
        // Only bows[0] starts at the center, and cindex 0 has to match it; the other four wait at
        // leftpos.
        bows[0].pixelInset = new Rect(0,0,Screen.width*0.475f,Screen.height*0.652f);
        bows[0].transform.position = centerpos;
        cindex = 0;
        
        bows[1].pixelInset = new Rect(0,0,Screen.width*0.475f,Screen.height*0.652f);
        bows[1].transform.position = leftpos;

        bows[2].pixelInset = new Rect(0,0,Screen.width*0.475f,Screen.height*0.652f);
        bows[2].transform.position = leftpos;

        bows[3].pixelInset = new Rect(0,0,Screen.width*0.475f,Screen.height*0.652f);
        bows[3].transform.position = leftpos;     
        
        bows[4].pixelInset = new Rect(0,0,Screen.width*0.475f,Screen.height*0.652f);
        bows[4].transform.position = leftpos; 

        statustext = GameObject.Find("statustext").guiText;        
        statustext.fontSize = Mathf.RoundToInt(Screen.height*0.055f);
        statustext.transform.position = new Vector3(0.51f,0.15f,4f);

        blackbg = GameObject.Find("blackbg").guiTexture;
        blackbg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
        // A negative z draws the black backdrop under everything; loadingpage, at z 10, sits on
        // top but stays inactive until Continue is pressed.
        blackbg.transform.position = new Vector3(0,0,-0.1f);

        loadingpage = GameObject.Find("loadingpage").guiTexture;
        loadingpage.pixelInset = new Rect(0,0,Screen.width,Screen.height);
        loadingpage.transform.position = new Vector3(0,0,10f);
        loadingpage.gameObject.SetActive(false);
        // Fills the cost and status text for bow 1, which matches cindex 0, since the bow number
        // is cindex+1.
        showBowInfo(1);
    }
    /// <summary>
    /// cbow is a 1-based bow number; it sets bow_to_select and the cost text, then shows AVAILABLE
    /// if the bow is free or owned, BUY if money covers the price, or NO MONEY otherwise, without
    /// changing money or ownership. For example, with 4000 money and cbow 3 (price 5000) it shows
    /// NO MONEY; a value it does not handle leaves both texts as they were.
    /// </summary>
    public void showBowInfo(int cbow){  
        print("SHOWING BOW INFO::");
        print("2nd bow:" + bow2purchased );
        print("3nd bow:" + bow3purchased );
        print("4nd bow:" + bow4purchased );
        print("5nd bow:" + bow5purchased );
        print("current sel: " + cbow );

        if(cbow == 1){
            bow_to_select = 1;
            bowcost.text = "FREE";
            statustext.text = "AVAILABLE";
        }
        
        if(cbow == 2){
            bow_to_select = 2;
            bowcost.text = bow2cost.ToString();
            if(bow2purchased){
                statustext.text = "AVAILABLE";
            }else{
                print ("getting here 2nd one");
                // The check is >=, so exactly enough money counts: 3000 money against bow2cost
                // 3000 shows BUY.
                if(GameController.moneyavailable >= bow2cost){
                    statustext.text = "BUY"; 
                    print ("got in to buy..");       
                }else{
                    statustext.text = "NO MONEY";
                    print ("got in to no money.." + statustext.text);
                }
            }
        }
        
        if(cbow == 3){
            bow_to_select = 3;
            bowcost.text = bow3cost.ToString();
            if(bow3purchased){
                statustext.text = "AVAILABLE";
            }else{
                if(GameController.moneyavailable >= bow3cost){
                    statustext.text = "BUY";                    
                }else{
                    statustext.text = "NO MONEY";
                }
            }
        }

        if(cbow == 4){
            bow_to_select = 4;
            bowcost.text = bow4cost.ToString();
            if(bow4purchased){
                statustext.text = "AVAILABLE";
            }else{
                if(GameController.moneyavailable >= bow4cost){
                    statustext.text = "BUY";                    
                }else{
                    statustext.text = "NO MONEY";
                }
            }
        }

        if(cbow == 5){
            bow_to_select = 5;
            bowcost.text = bow5cost.ToString();
            if(bow5purchased){
                statustext.text = string.Empty;
                statustext.text = "AVAILABLE";
            }else{
                if(GameController.moneyavailable >= bow5cost){
                    statustext.text = "BUY";                    
                }else{
                    statustext.text = "NO MONEY";
                }
            }
        }
    }

    void Update()
    {     
        
        // Each check below is a separate if, so a single press is tested against every button and
        // bow rect.
        if (Input.GetMouseButtonDown(0)) {
            if(nextbow.GetScreenRect().Contains(Input.mousePosition)){
                // Moving forward slides bows[cindex] from leftpos to the center and sends the old
                // bow to rightpos; going from cindex 0 to 1 centers bows[1], parks bows[0] on the
                // right and shows info for bow 2.
                if(cindex < 4){
                    btnsound.playButtonSound();
                    cindex++;
                    iTween.MoveTo(bows[cindex].gameObject, iTween.Hash("x", centerpos.x, "y", centerpos.y, "time", 0.5f));
                    iTween.MoveTo(bows[cindex-1].gameObject, iTween.Hash("x", rightpos.x, "y", rightpos.y, "time", 0.5f));
                    showBowInfo(cindex + 1);
                }            
            }

            if(prevbow.GetScreenRect().Contains(Input.mousePosition)){
                if(cindex > 0){
                    btnsound.playButtonSound();
                    cindex--;
                    iTween.MoveTo(bows[cindex].gameObject, iTween.Hash("x", centerpos.x, "y", centerpos.y, "time", 0.5f));
                    // Going back returns the bow that was centered to leftpos, so bows after the
                    // current one wait on the left and earlier ones on the right.
                    iTween.MoveTo(bows[cindex+1].gameObject, iTween.Hash("x", leftpos.x, "y", leftpos.y,  "time", 0.5f));
                    showBowInfo(cindex+1);
                }
                
            }
            
            // The loading page is turned on before the async load so it covers the screen while
            // loading; leveltoload 3 gives scene "level3".
            if(nextbtn.GetScreenRect().Contains(Input.mousePosition)){       
                loadingpage.gameObject.SetActive(true);     
                Application.LoadLevelAsync("level"+GameController.leveltoload);         
            }
            if(homebtn.GetScreenRect().Contains(Input.mousePosition)){              
                Application.LoadLevelAsync("menuFOB");           
            }
            if(storebtn.GetScreenRect().Contains(Input.mousePosition)){              
                Application.LoadLevelAsync("storeFOB");           
            }

            // The parked bows have screen rects outside the visible area, so a click on screen
            // normally lands only on the centered bow.
            if(bows[0].GetScreenRect().Contains(Input.mousePosition)){                
                bow_to_select = 1;
                selectBowOnCondition();                
            }
            
            if(bows[1].GetScreenRect().Contains(Input.mousePosition)){                
                bow_to_select = 2;
                selectBowOnCondition();                
            }

            if(bows[2].GetScreenRect().Contains(Input.mousePosition)){                
                bow_to_select = 3;
                selectBowOnCondition();                 
            }

            if(bows[3].GetScreenRect().Contains(Input.mousePosition)){                 
                bow_to_select = 4;
                selectBowOnCondition();                 
            }

            if(bows[4].GetScreenRect().Contains(Input.mousePosition)){                
                bow_to_select = 5;
                selectBowOnCondition();                
            }

        }
    }

    /// <summary>
    /// A free or owned bow becomes SELECTED and is set in BowSwitcher.currentBow; an unowned bow
    /// the player can afford is bought, equipped, flagged and saved, and the money label is
    /// updated; an unaffordable bow leaves everything unchanged. With 12000 money, buying bow 4
    /// (price 10000) leaves 2000 and stores "bow4buy" = 1.
    /// </summary>
    void selectBowOnCondition(){
        if(bow_to_select == 1){
            statustext.text = "SELECTED";    
            BowSwitcher.currentBow = 1;        
        }

        if(bow_to_select == 2){
            if(bow2purchased){
                statustext.text = "SELECTED"; 
                BowSwitcher.currentBow = 2;          
                
            }else{
                if(GameController.moneyavailable >= bow2cost){
                    statustext.text = "PURCHASED";
                    GameController.moneyavailable -= bow2cost;
                    BowSwitcher.currentBow = 2;
                    bow2purchased = true;  
                    // Saving the flag is what lets the next Start restore bow2purchased as true.
                    PlayerPrefs.SetInt("bow2buy", 1);  
                    money.text = GameController.moneyavailable.ToString(); 
                }
            }
        }
        

        if(bow_to_select == 3){
            if(bow3purchased){
                statustext.text = "SELECTED";    
                BowSwitcher.currentBow = 3;         
            }else{
                if(GameController.moneyavailable >= bow3cost){
                    statustext.text = "PURCHASED";
                    GameController.moneyavailable -= bow3cost;
                    BowSwitcher.currentBow = 3;
                    bow3purchased = true;  
                    PlayerPrefs.SetInt("bow3buy", 1);  
                    money.text = GameController.moneyavailable.ToString(); 
                }
            }
        }

        if(bow_to_select == 4){
            if(bow4purchased){
                statustext.text = "SELECTED";    
                BowSwitcher.currentBow = 4;         
            }else{
                if(GameController.moneyavailable >= bow4cost){
                    statustext.text = "PURCHASED";
                    GameController.moneyavailable -= bow4cost;
                    BowSwitcher.currentBow = 4;
                    bow4purchased = true;  
                    PlayerPrefs.SetInt("bow4buy", 1);  
                    money.text = GameController.moneyavailable.ToString(); 
                }
            }
        }

        if(bow_to_select == 5){
            if(bow5purchased){
                statustext.text = "SELECTED";      
                BowSwitcher.currentBow = 5;       
            }else{
                if(GameController.moneyavailable >= bow5cost){
                    statustext.text = "PURCHASED";
                    GameController.moneyavailable -= bow5cost;
                    BowSwitcher.currentBow = 5;
                    bow5purchased = true;  
                    PlayerPrefs.SetInt("bow5buy", 1);  
                    money.text = GameController.moneyavailable.ToString(); 
                }
            }
        }
        // Runs on every call, even when nothing was bought, so the saved score and money always
        // match GameController after a bow click.
        PlayerPrefs.SetInt("archery2score", GameController.totalscore);
        PlayerPrefs.SetInt("archery2money", GameController.moneyavailable);
    }
}
