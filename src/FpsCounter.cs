/*
 * Counts frames over each real-time window of just over a second and draws that count as the FPS;
 * F1 toggles the label.
 */
using UnityEngine;

public class FpsCounter : MonoBehaviour {
	 int frame= 0;
	 
	 double frameStartTime;
	 float fps= 0;
	 
	bool bShow;
	
	
	void Start () {
	    frameStartTime= Time.realtimeSinceStartup;
		bShow= true;
	}
	
	void Update () {
	    frame++;
	    // realtimeSinceStartup ignores timeScale, so the count still advances while the game is
	    // paused.
	    if( Time.realtimeSinceStartup-frameStartTime > 1 ) {
	        // The value is a whole frame count, so the two decimals always read .00.
	        fps= frame;
			frame= 0;
			frameStartTime= Time.realtimeSinceStartup;
	    }
	
		if( Input.GetKeyDown(KeyCode.F1) ) {
			if( bShow ) {
				bShow= false;
			} else {
				bShow= true;
			}
		}
	}
	
	void OnGUI () {
	
		if( bShow ) {
			GUI.Label(new Rect(0,0,200,20), "FPS : " + fps.ToString("f2"));
	    }
	
	}
}
