/*
 * Switches between the main camera and the object named Camera on each left click, starting on the
 * main camera because cam2On begins false.
 */
using UnityEngine;

public class testing : MonoBehaviour {

    Camera cam2, cam1; bool cam2On;

	void Start () {
	   cam2 = GameObject.Find("Camera").camera;
       cam1 = Camera.main;
       cam2.enabled = cam2On;
	   Camera.main.enabled = !cam2On;
	}
	
	
	void Update () {

        if (Input.GetMouseButtonDown(0))
		{
         cam2.enabled = !cam2On;
			cam1.enabled = cam2On;
			cam2On = !cam2On;
		}
	
	}
}
