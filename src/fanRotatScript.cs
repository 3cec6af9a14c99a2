/*
 * Spins this object by speed degrees per frame around the local axis named by axis ("x", "y" or
 * "z"), so the rate depends on frame rate.
 */
using UnityEngine;

    public class fanRotatScript : MonoBehaviour {
        public string axis = "x";
        Vector3 angle = new Vector3(0,0,0);
        public float speed = 1;
                
        void Update () {     
                     
            if(axis == "x"){
                angle.x = speed;
            }
            if(axis == "y"){
                angle.y = speed;
            }
            if(axis == "z"){
                angle.z = speed;
            }

            transform.Rotate(angle);
        }
    }
