using UnityEngine;

/// <summary>
/// Game services ids: the leaderboard, and the achievements with the saved unlock value
/// (archery2locks) each needs.
/// </summary>
public class GSConfig {
	public static string LB_1 = "YOUR_LEADERBOARD_ID";

	static string[] achievements = { "YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_3", "YOUR_ACHIEVEMENT_ID_4" };
	// 2 after clearing level 1, 5 after level 5, 9 after level 10, 16 after level 19.
	static int[] unlockNeeded = { 2, 5, 9, 16 };

	public static void checkAchievments() {
		int unlocked = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
		for (int i = 0; i < achievements.Length; i++)
			if (unlocked >= unlockNeeded[i])
				PlayGameServices.unlockAchievement(achievements[i]);
	}
}
