using UnityEngine;

/// <summary>
/// Names of the PlayerPrefs keys for saved progress. Their values must match the literal keys used
/// by the shop screen.
/// </summary>
public class gameEnum : MonoBehaviour {
	public static string Score = "archery2score";
	public static string LevelsUnlocked = "archery2locks";
	/// <summary>
	/// Despite the Truck names, these hold the bow purchase keys.
	/// </summary>
	public static string Truck2UnLocked = "bow2buy";
	public static string Truck3UnLocked = "bow3buy";
	public static string Truck4UnLocked = "bow4buy";
	public static string Truck5UnLocked = "bow5buy";
	public static string NoAds = "NoAds";
    void Start(){
   
    }
	
}
