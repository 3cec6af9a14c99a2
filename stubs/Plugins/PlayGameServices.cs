// Stand-in for the Google Play game services plugin (PlayGameServices): a stand-in that signs the
// local player in, keeps best scores and unlocked achievements, and logs what it would show.
using System.Collections.Generic;
using UnityEngine;

public enum GPGLeaderboardTimeScope { AllTime }

public static class PlayGameServices {
	static bool signedIn;
	static Dictionary<string, long> best = new Dictionary<string, long>();
	static List<string> unlocked = new List<string>();

	public static bool isSignedIn () {
		return signedIn;
	}

	public static void authenticate () {
		signedIn = true;
		Debug.Log("game services: local player signed in");
	}

	// Keeps the best score per leaderboard.
	public static void submitScore (string leaderboardId, long score) {
		if (!best.ContainsKey(leaderboardId) || score > best[leaderboardId])
			best[leaderboardId] = score;
		Debug.Log("game services: score " + score + " submitted to " + leaderboardId + ", best " + best[leaderboardId]);
	}

	public static void showLeaderboard (string leaderboardId) {
		if (best.ContainsKey(leaderboardId))
			Debug.Log("game services: leaderboard " + leaderboardId + ", best " + best[leaderboardId]);
		else
			Debug.Log("game services: leaderboard " + leaderboardId + ", no score yet");
	}

	public static void showLeaderboard (string leaderboardId, GPGLeaderboardTimeScope timeScope) {
		showLeaderboard(leaderboardId);
	}

	public static void unlockAchievement (string id) {
		if (unlocked.Contains(id)) return;
		unlocked.Add(id);
		Debug.Log("game services: achievement unlocked " + id);
	}

	public static void showAchievements () {
		Debug.Log("game services: achievements unlocked: " + (unlocked.Count == 0 ? "none" : string.Join(", ", unlocked)));
	}
}
