using UnityEngine;

/// <summary>
/// Each tap switches between the main camera and the one named "Camera".
/// </summary>
public class testing : MonoBehaviour {

    Camera cam2, cam1; bool tst;

	void Start () {
	   cam2 = GameObject.Find("Camera").camera;
       cam1 = Camera.main;
       cam2.enabled = tst;
	   Camera.main.enabled = !tst;
	}
	
	
	void Update () {

        if (Input.GetMouseButtonDown(0))
		{
         cam2.enabled = !tst;
			cam1.enabled = tst;
			tst = !tst;
		}
	
	}
}
