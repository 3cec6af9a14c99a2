using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one global state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the Player does: boots a scene, runs typed commands, keeps what they print.
/// </summary>
static class G
{
	static StringWriter log = new StringWriter();

	/// <summary>
	/// Wipes saved progress, puts back the statics a test may have changed, runs setup (saved
	/// prefs, statics of its own), then boots the scene with a fresh output.
	/// </summary>
	public static void Boot(string scene, Action setup = null)
	{
		PlayerPrefs.DeleteAll();
		GameController.helprun = true;
		GameController.mute = false;
		GameController.moneyavailable = GameController.totalscore = 0;
		AudioListener.volume = 1;
		WebViewTest.ismoreGamesShowing = false;
		BowSwitcher.currentBow = 1;
		for (int i = 0; i < SelectLevel_FOB.locks.Length; i++) SelectLevel_FOB.locks[i] = i > 0;
		if (setup != null) setup();
		log = new StringWriter();
		Engine.Out = log;
		Play.Boot(scene);
	}

	/// <summary>
	/// Runs the commands; returns what they printed.
	/// </summary>
	public static string Run(params string[] commands)
	{
		int from = log.GetStringBuilder().Length;
		foreach (string c in commands) Play.Run(c);
		return log.ToString().Substring(from);
	}

	public static string Log { get { return log.ToString(); } }

	public static string Scene { get { return Application.loadedLevelName; } }

	public static GameObject Obj(string name) { return GameObject.Find(name); }

	public static string Text(string name) { return GameObject.Find(name).guiText.text; }

	public static int Pref(string key) { return PlayerPrefs.GetInt(key); }

	/// <summary>
	/// Taps the centre of a texture (for names that two pages share).
	/// </summary>
	public static string Tap(GUITexture t)
	{
		Vector2 c = t.GetScreenRect().center;
		return Run("tap " + (int)c.x + " " + (int)c.y);
	}

	/// <summary>
	/// Shots from the centre, each with a full reload; a drag (screen pixels) aims it first.
	/// </summary>
	public static string Shoot(int n, string dragTo = null)
	{
		string said = "";
		for (int i = 0; i < n; i++)
			said += dragTo == null ? Run("press 640 360", "wait 1", "release", "wait 2.6")
				: Run("press 640 360", "move " + dragTo, "wait 3", "release", "wait 2.6");
		return said;
	}

	public static void Near(float want, float got) { Assert.InRange(got, want - 0.01f, want + 0.01f); }
}
