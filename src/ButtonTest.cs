/*
 * Records which menu cube was clicked by storing a command word in a static string that other code
 * reads. Clicks on objects with unlisted names leave the previous value in place.
 */
using UnityEngine;

public class ButtonTest : MonoBehaviour {
	
	/// <summary>
	/// Empty until the first matching click, and this class never clears it.
	/// </summary>
	public static string clickedObj = string.Empty;
	
	void OnMouseDown()
	{
		
		// OnMouseDown only fires on objects that have a collider.
		print("GAMEOBJ::" + gameObject.name);
		
		if(gameObject.name == "HelpCube")
		{
			clickedObj = "help";
		}
		
		if(gameObject.name == "UpgradeCube")
		{
			clickedObj = "upgrade";
		}
		
		if(gameObject.name == "PlayCube")
		{
			clickedObj = "play";
		}
		
		if(gameObject.name == "StoreCube")
		{
			clickedObj = "store";
		}
		
		if(gameObject.name == "SettingsCube")
		{
			clickedObj = "settings";
		}
		
		if(gameObject.name == "MoreCube")
		{
			clickedObj = "moregames";
		}
		
		if(gameObject.name == "LeaderCube")
		{
			clickedObj = "leaderboards";
		}
		
		if(gameObject.name == "AchievCube")
		{
			clickedObj = "achievements";
		}
	}
	
	void Update()
	{
		
	}
		
}
