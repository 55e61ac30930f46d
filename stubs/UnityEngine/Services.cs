// Stand-in for the Unity engine: input set by the host each frame, screen, application, log,
// saved settings, random numbers and resources (blank placeholders named by their path).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>What the host sets for the coming frame; buttons, keys, touches and clicks last one frame.</summary>
	public static class Input
	{
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly HashSet<string> keys = new HashSet<string>();
		static readonly List<Touch> touches = new List<Touch>();
		/// <summary>Touches since the last physics step, which FixedUpdate reads once even on a frame without a step.</summary>
		internal static readonly List<Touch> stepTouches = new List<Touch>();
		internal static bool inFixedStep;
		static readonly HashSet<string> lastButtons = new HashSet<string>();
		static bool mouseDown;
		static bool mouseWasDown;

		/// <summary>Device tilt in g; it stays until the host sets another.</summary>
		public static Vector3 acceleration;
		public static Vector3 mousePosition;

		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetKeyDown(string name) { return keys.Contains(name); }
		/// <summary>The host gives no axis input.</summary>
		public static float GetAxis(string axisName) { return 0; }
		public static int touchCount { get { return (inFixedStep ? stepTouches : touches).Count; } }
		public static Touch GetTouch(int index) { return (inFixedStep ? stepTouches : touches)[index]; }
		/// <summary>Pressed this frame and not the last; a press on consecutive frames is held.</summary>
		public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName) && !lastButtons.Contains(buttonName); }
		/// <summary>Down the last frame and not this one.</summary>
		public static bool GetMouseButtonUp(int button) { return mouseWasDown && !mouseDown; }

		public static void PressButton(string buttonName) { buttons.Add(buttonName); }
		public static void PressKey(string name) { keys.Add(name); }
		public static void AddTouch(float x, float y, TouchPhase phase)
		{
			touches.Add(new Touch { position = new Vector2(x, y), phase = phase });
			stepTouches.Add(touches[touches.Count - 1]);
		}
		/// <summary>A click at a GUI point (origin top left) for the coming frame's OnGUI.</summary>
		public static void Click(float x, float y)
		{
			GUI.click = new Vector2(x, y);
			mousePosition = new Vector3(x, Screen.height - y, 0);
			mouseDown = true;
		}

		internal static void Clear()
		{
			lastButtons.Clear();
			lastButtons.UnionWith(buttons);
			buttons.Clear();
			keys.Clear();
			touches.Clear();
			mouseWasDown = mouseDown;
			mouseDown = false;
			GUI.click = null;
		}
	}

	public static class iPhoneInput
	{
		public static Vector3 acceleration { get { return Input.acceleration; } }
		public static int touchCount { get { return Input.touchCount; } }
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 640;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class Application
	{
		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { PlayerLoop.pendingLevel = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class QualitySettings
	{
		/// <summary>Nothing is rendered, so the quality level changes nothing.</summary>
		public static void SetQualityLevel(int index) { }
	}

	/// <summary>Kept in the file that the PLAYERPREFS_FILE setting names (playerprefs.txt by default), one key a line.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;

		static string path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		internal static void Reload() { values = null; }

		static Dictionary<string, string> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, string>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path)) {
					int tab = line.IndexOf('\t');
					if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return values;
		}

		static void Set(string key, string value)
		{
			Values()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v;
			int i;
			return Values().TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
		}
		public static string GetString(string key, string defaultValue)
		{
			string v;
			return Values().TryGetValue(key, out v) ? v : defaultValue;
		}
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	/// <summary>Seedable, so runs repeat.</summary>
	public static class Random
	{
		static System.Random rng = new System.Random(0);

		public static int seed { set { rng = new System.Random(value); } }
		public static float value { get { return (float)rng.NextDouble(); } }
		public static int Range(int min, int max) { return min < max ? rng.Next(min, max) : min; }
	}

	/// <summary>No asset files: each load gives a blank placeholder of the asked type named by its path.</summary>
	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = systemTypeInstance == typeof(Texture2D) ? new Texture2D(64, 64) : (Object)Activator.CreateInstance(systemTypeInstance);
			o.name = path;
			return o;
		}
	}
}
