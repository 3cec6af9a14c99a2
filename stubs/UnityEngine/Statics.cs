// Stand-in for Unity's static services: Input, Time, Screen, Application, PlayerPrefs (kept in a
// file), Resources, Debug and KeyCode. The Player sets the input and time through Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { None, Escape, F1 }

	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool held, down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return pointer; } }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static bool multiTouchEnabled { get; set; }
	}

	public static class Time
	{
		internal static long frame;
		public static float deltaTime { get { return 1f / 60; } }
		public static float time { get { return (float)(frame / 60.0); } }
		public static float realtimeSinceStartup { get { return time; } }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// Takes effect at the end of the frame, so the caller's code after it still runs.
		/// </summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string name) { LoadLevel(name); return new AsyncOperation(); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	/// <summary>
	/// Ints and strings in a file in the working directory, one key a line, rewritten on every set.
	/// </summary>
	public static class PlayerPrefs
	{
		const string File = "playerprefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs
		{
			get
			{
				if (prefs != null) return prefs;
				prefs = new Dictionary<string, string>();
				if (System.IO.File.Exists(File))
					foreach (string line in System.IO.File.ReadAllLines(File))
					{
						int eq = line.IndexOf('=');
						if (eq > 0) prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
					}
				return prefs;
			}
		}

		static void Set(string key, string value)
		{
			Prefs[key] = value;
			System.IO.File.WriteAllLines(File, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static void SetInt(string key, int value) { Set(key, "i:" + value); }
		public static void SetString(string key, string value) { Set(key, "s:" + value); }
		public static int GetInt(string key)
		{
			return Prefs.TryGetValue(key, out string v) && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : 0;
		}
		public static string GetString(string key)
		{
			return Prefs.TryGetValue(key, out string v) && v.StartsWith("s:") ? v.Substring(2) : "";
		}
		public static void DeleteAll()
		{
			Prefs.Clear();
			System.IO.File.Delete(File);
		}

		internal static IEnumerable<KeyValuePair<string, string>> All
		{
			get { return Prefs.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => new KeyValuePair<string, string>(p.Key, p.Value.Substring(2))); }
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

		/// <summary>
		/// A registered prefab, else a text file Resources/NAME.xml or .txt beside the program.
		/// </summary>
		public static Object Load(string path)
		{
			if (prefabs.TryGetValue(path, out GameObject prefab)) return prefab;
			foreach (string ext in new[] { ".xml", ".txt" })
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ext);
				if (System.IO.File.Exists(file)) return new TextAsset { name = path, text = System.IO.File.ReadAllText(file) };
			}
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Out.WriteLine("log: " + message); }
		public static void LogError(object message) { Engine.Out.WriteLine("log: error: " + message); }
	}
}
