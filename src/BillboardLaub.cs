/*
 * Turns the object about the vertical axis to face the main camera while keeping it upright, and
 * hides its renderer whenever it sits behind the camera.
 */
using UnityEngine;

public class BillboardLaub : MonoBehaviour
{
	private Transform mainCamTransform;
	private Transform cachedTransform;
 
	void Start ()
	{
		mainCamTransform = Camera.mainCamera.transform;
		cachedTransform = transform;
	}
 
	void Update ()
	{
		Vector3 vCamDist = mainCamTransform.InverseTransformPoint(cachedTransform.position);
				
		if (vCamDist.z >= 0)
		{
			
			var vTargetNormal = mainCamTransform.position - cachedTransform.position;
			// Keeping only the height gap puts the look-at point at the camera's x and z but the
			// object's own height: camera (4,10,0) and object (0,2,0) give (4,2,0).
			vTargetNormal.x = vTargetNormal.z = 0;
 
			cachedTransform.LookAt(mainCamTransform.position - vTargetNormal);
 
			renderer.enabled = true;
		}
		else
		{
			renderer.enabled = false;
		}

 
	}
}
