// Stand-in for the Unity player: boots the kept objects, loads the start scene, runs the frames on
// typed commands (tap, press, move, release, key, wait, show, prefs) and prints the screen.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Play
{
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;

	public static void Main(string[] args)
	{
		Boot(args.Length > 0 ? args[0] : "menuFOB");
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim() != "" && !line.TrimStart().StartsWith("#")) Run(line.Trim());
	}

	/// <summary>
	/// Creates the kept objects once, then loads the start scene.
	/// </summary>
	public static void Boot(string scene)
	{
		Scenes.Register();
		if (GameObject.Find("gameConfigs") == null)
			Engine.Build(() =>
			{
				new GameObject("gameConfigs").AddComponent<gameConfigs>();
				new GameObject("AdmobAdListener").AddComponent<AdmobAdListener>();
				new GameObject("WebViewTest").AddComponent<WebViewTest>();
			});
		Engine.LoadLevel(scene);
		FirstFrame();
	}

	static void FirstFrame()
	{
		if (!Scenes.fresh) return;
		Scenes.fresh = false;
		Engine.Frame();
	}

	public static void Run(string command)
	{
		Engine.Out.WriteLine("> " + command);
		string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string rest = string.Join(" ", w.Skip(1));
		Vector3? at;
		switch (w[0])
		{
			case "tap":
				if ((at = Target(rest)) != null)
				{
					Engine.SetPointer(at.Value, true);
					// A tap holds the pointer down for one frame; the release lands on the frame
					// that every command ends with.
					Engine.Frame();
					Engine.SetPointer(at.Value, false);
				}
				break;
			case "press":
			case "move":
				if ((at = Target(rest)) != null) Engine.SetPointer(at.Value, true);
				break;
			case "release":
				Engine.SetPointer(Input.mousePosition, false);
				break;
			case "key":
				if (Enum.TryParse(rest, out KeyCode key)) Engine.PressKey(key);
				else Engine.Out.WriteLine("error: no key " + rest);
				break;
			case "wait":
				int frames = (int)Math.Round(double.Parse(rest, inv) * 60);
				// Seconds become frames at 60 a second: wait 0.5 gives 30 frames, 29 here and the
				// one after the switch.
				for (int i = 1; i < frames; i++) Engine.Frame();
				break;
			case "show":
				Show();
				break;
			case "prefs":
				foreach (var p in Engine.Prefs) Engine.Out.WriteLine(p.Key + " " + p.Value);
				break;
			default:
				Engine.Out.WriteLine("error: unknown command " + w[0]);
				break;
		}
		// Unlike the Unity player, whose frames run on their own, frames advance only on commands;
		// a scene that a command just loaded then gets its first frame too.
		Engine.Frame();
		FirstFrame();
	}

	/// <summary>
	/// "X Y" in screen pixels, or an active object: the centre of its GUITexture, else its position
	/// through the main camera.
	/// </summary>
	static Vector3? Target(string target)
	{
		string[] xy = target.Split(' ');
		if (xy.Length == 2 && float.TryParse(xy[0], NumberStyles.Float, inv, out float x) && float.TryParse(xy[1], NumberStyles.Float, inv, out float y))
			return new Vector3(x, y, 0);
		GameObject go = GameObject.Find(target);
		if (go == null || (go.guiTexture == null && Camera.main == null))
		{
			Engine.Out.WriteLine("error: no object " + target);
			return null;
		}
		if (go.guiTexture != null) return go.guiTexture.GetScreenRect().center;
		Vector3 p = Camera.main.WorldToScreenPoint(go.transform.position);
		return new Vector3(p.x, p.y, 0);
	}

	static string F(float f) { return f.ToString("0.##", inv); }

	static void Show()
	{
		TextWriter o = Engine.Out;
		o.WriteLine("scene " + Application.loadedLevelName + " time " + F(Time.time) + " volume " + F(AudioListener.volume));
		foreach (GameObject go in Engine.Objects)
		{
			GUITexture t = go.guiTexture;
			if (t == null || !t.enabled) continue;
			Rect r = t.GetScreenRect();
			if (r.width > 0 && r.height > 0 && r.xMax > 0 && r.xMin < Screen.width && r.yMax > 0 && r.yMin < Screen.height)
				o.WriteLine("tex " + go.name + " " + (int)r.x + " " + (int)r.y + " " + (int)r.width + " " + (int)r.height + " a=" + F(t.color.a));
		}
		foreach (GameObject go in Engine.Objects)
		{
			if (go.guiText != null && go.guiText.enabled) o.WriteLine("text " + go.name + " \"" + go.guiText.text + "\"");
			if (go.GetComponent<TextMesh>() != null) o.WriteLine("text " + go.name + " \"" + go.GetComponent<TextMesh>().text + "\"");
		}
		foreach (string label in Engine.Labels) o.WriteLine("label \"" + label + "\"");
		foreach (GameObject go in Engine.Objects)
			if (go.renderer != null || go.collider != null)
			{
				Vector3 p = go.transform.position;
				o.WriteLine("obj " + go.name + " " + F(p.x) + " " + F(p.y) + " " + F(p.z) + (go.renderer != null && !go.renderer.enabled ? " hidden" : ""));
			}
		foreach (GameObject go in Engine.Objects)
		{
			if (go.camera != null && go.camera.enabled) o.WriteLine("cam " + go.name);
			AudioSource a = go.audio;
			if (a != null && a.isPlaying) o.WriteLine("sound " + go.name + " " + a.clip.name + (a.loop ? " loop" : ""));
		}
	}
}
