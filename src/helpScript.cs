/*
 * Lays out a help screen with a full-screen black backdrop, a help panel and a home button sized
 * to the screen, and loads the "menuFOB" scene when the home button is clicked.
 */
using UnityEngine;
public class helpScript : MonoBehaviour
{
    GUITexture helpbg;
    GUITexture homebtn;
    GUITexture blackbg;
    Color c;
    void Start()
    {
        blackbg = GameObject.Find("blackbg").guiTexture;
        blackbg.pixelInset = new Rect(0,0,Screen.width,Screen.height);
        blackbg.transform.position = new Vector3(0,0,0.1f);

        helpbg = GameObject.Find("helppopup").guiTexture;
        helpbg.pixelInset = new Rect(0,0,Screen.width*0.689f,Screen.height*1.207f);
        helpbg.transform.position = new Vector3(0.16f,-0.1f,1f);
        // Only the alpha changes to 0.5; the panel keeps its existing RGB tint.
        c = helpbg.guiTexture.color;
        c.a = 0.5f;
        helpbg.guiTexture.color = c;

        homebtn = GameObject.Find("homeFOB").guiTexture;
        homebtn.pixelInset = new Rect(0,0,Screen.width*0.08f,Screen.width*0.08f);
        homebtn.transform.position = new Vector3(0.03f,0.005f,1f);

    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {        
            if(homebtn.GetScreenRect().Contains(Input.mousePosition)){              
                // Uses the synchronous LoadLevel, so the scene switch happens without a loading
                // overlay.
                Application.LoadLevel("menuFOB");           
            }
        }
    }
}
