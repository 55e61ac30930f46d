using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>Drives the example's host as a player would, with saved settings in a fresh file.</summary>
public static class Play
{
	public static StringWriter output;

	public static void Boot(string scene, bool freshSettings = true)
	{
		if (freshSettings) Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.GetTempFileName());
		output = new StringWriter();
		Console.SetOut(output);
		Console.SetError(output);
		Host.Boot(scene);
	}

	public static void Do(string command) { Host.Run(command); }
	public static void Wait(float seconds) { Host.Run("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
	public static string Scene { get { return PlayerLoop.loadedLevelName; } }
	public static GameGlobals Globals { get { return (GameGlobals)UnityEngine.Object.FindObjectOfType(typeof(GameGlobals)); } }
	public static T Find<T>() where T : Component { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }
	public static bool Shows(string text) { return GUI.lastPass.Any(e => e.text == text || e.texture == text || e.style == text); }
}
