/*
 * Polls the shared static GameController state every frame and raises its LEVELCOMPLETE flag once
 * the current level's goal is met. Most levels finish when the count of hit jars equals a fixed
 * number for that level, and those also set a time bonus. Levels 4, 8 and 16 finish on elapsed
 * time alone and leave bonusscore untouched, while 18 and 20 also need a target count. Levels with
 * no check here, such as any above 20, are never marked complete by this code.
 */
using UnityEngine;

public class StatusCheck : MonoBehaviour {


	void Start () {
	
	}
	

	/// <summary>
	/// The checks are separate ifs, not else-ifs, but only the one whose level matches can fire.
	/// The tests use ==, so a jar count that passes the goal without equalling it on some frame
	/// does not complete the level. Nothing here resets LEVELCOMPLETE, and while a condition stays
	/// true the bonus is rewritten each frame from the current timer.
	/// </summary>
	void Update () {
	
		if (GameController.currentLevel == 1 && GameController.num_jars == 4) 
		{
			// The bonus is 20 points per unit of time left: with time_to_complete 60 and timer 45
			// it is (60 - 45) * 20 = 300, and a timer beyond time_to_complete gives a negative
			// bonus.
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;

		}

		if (GameController.currentLevel == 2 && GameController.num_jars == 5) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 3 && GameController.num_jars == 7) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;

		}

		// This is a survival level: it completes once timer reaches 30, and no bonus is set.
		if (GameController.currentLevel == 4 && GameController.timer >= 30) 
		{
			GameController.LEVELCOMPLETE = true;

		}

		if (GameController.currentLevel == 5 && GameController.num_jars == 6) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;

		}

		if (GameController.currentLevel == 6 && GameController.num_jars == 4) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 7 && GameController.num_jars == 7) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 8 && GameController.timer >= 30) 
		{
			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 9 && GameController.num_jars == 8) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 10 && GameController.num_jars == 6) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 11 && GameController.num_jars == 11) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 12 && GameController.num_jars == 4) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 13 && GameController.num_jars == 8) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 14 && GameController.num_jars == 10) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 15 && GameController.num_jars == 12) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 16 && GameController.timer >= 50) 
		{
			GameController.LEVELCOMPLETE = true;

		}

		if (GameController.currentLevel == 17 && GameController.num_jars == 8) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		// Level 18 needs six jars and six targets hit together.
		if (GameController.currentLevel == 18 && GameController.num_jars == 6 && GameController.num_targets == 6) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;

			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 19 && GameController.num_jars == 15) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			
			GameController.LEVELCOMPLETE = true;
		}

		if (GameController.currentLevel == 20 && GameController.num_jars == 9 && GameController.num_targets == 1) 
		{
			GameController.bonusscore = (GameController.time_to_complete - GameController.timer) * 20;
			
			GameController.LEVELCOMPLETE = true;
		}
	}
}
