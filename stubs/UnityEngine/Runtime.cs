// Stand-in for the Unity engine (not Unity): time, scene requests, input set by the host, the log
// and PlayerPrefs kept in a plain text file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		// A frame is a fixed 0.02 s step of game time, scaled by timeScale.
		public static float timeScale = 1;
		internal static double now;
		public static float deltaTime => 0.02f * timeScale;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		// Set by Quit; the host stops reading commands.
		public static bool ended;
		public static int loadedLevel => SceneManager.loaded;

		public static void LoadLevel(string name)
		{
			SceneManager.Request(Array.FindIndex(SceneManager.scenes, s => s.name == name), name);
		}

		public static void LoadLevel(int index)
		{
			SceneManager.Request(index, index);
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			ended = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static readonly HashSet<string> keys = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool[] mouse = new bool[3];
		static HashSet<string> before = new HashSet<string>();

		public static bool GetKey(string name) => keys.Contains(name);
		public static bool GetKey(KeyCode key) => GetKey(key.ToString().ToLowerInvariant());
		public static bool GetKeyDown(string name) => GetKey(name) && !before.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var value) ? value : 0;
		public static bool GetMouseButton(int button) => mouse[button];

		// The player loop calls it after each frame, the host after it lets go of a key.
		public static void EndFrame()
		{
			before = new HashSet<string>(keys);
		}
	}

	// Values live in the file named by CHASEGAME_PREFS (default: playerprefs.txt in the working
	// directory), one "key<TAB>value" a line, written on every Set.
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				var file = Environment.GetEnvironmentVariable("CHASEGAME_PREFS") ?? "playerprefs.txt";
				if (file != path)
				{
					path = file;
					values = File.Exists(file) ? File.ReadLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string key) => Values.TryGetValue(key, out var text) ? int.Parse(text, CultureInfo.InvariantCulture) : 0;
		public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out var text) ? float.Parse(text, CultureInfo.InvariantCulture) : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));

		static void Set(string key, string value)
		{
			Values[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "\t" + p.Value));
		}
	}
}
