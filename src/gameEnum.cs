/*
 * Holds PlayerPrefs key names as static strings that match the keys the upgrade screen reads and
 * writes; Start does nothing.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour {
	public static string Score = "archery2score";
	public static string LevelsUnlocked = "archery2locks";
	public static string Bow2Unlocked = "bow2buy";
	public static string Bow3Unlocked = "bow3buy";
	public static string Bow4Unlocked = "bow4buy";
	public static string Bow5Unlocked = "bow5buy";
	public static string NoAds = "NoAds";
    void Start(){
   
    }
	
}
