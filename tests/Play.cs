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
	/// <summary>Picks Brasil against England and goes on to the cup screen, its prices listed.</summary>
	public static void CupScreen()
	{
		Boot("teamselect");
		Wait(1);
		Do("click CarterBut16 6");
		Wait(1);
		Do("click CarterBut16 14");
		Do("click forward_but");
		Wait(0.1f);
	}

	/// <summary>Taps the cup (1 beginners, 2 magneto, 3 real, 4 fantasy, bought first).</summary>
	public static void StartMatch(int cup)
	{
		CupScreen();
		if (cup == 4) Buy("$0.99", 0);
		Do("click none " + cup);
		Wait(6);
	}

	/// <summary>Taps a store button while billing answers with the response (0 paid, 7 already owned).</summary>
	public static void Buy(string button, int response)
	{
		Prime31.GoogleIAB.testResponse = response;
		try {
			Do("click " + button);
			Wait(0.1f);
		} finally {
			Prime31.GoogleIAB.testResponse = 6;
		}
	}

	public static GameLogicControl Logic { get { return Find<GameLogicControl>(); } }
	public static Transform Ball { get { return Find<JBallInitScript>().transform; } }
	public static Rigidbody Body(Transform t) { return t.GetComponent<Rigidbody>(); }

	/// <summary>Starts the match scene and waits out the countdown; answers my car.</summary>
	public static Transform StartRunning()
	{
		Boot("hummerfootball003");
		Wait(3.2f);
		return Logic.myJeep;
	}

	/// <summary>Resumes from the pause that follows a replay.</summary>
	public static void ResumeIfPaused()
	{
		if (Globals.gGamePaused && !Logic.gMatchFinished) Do("click forward_but");
	}

	public static bool Shows(string text) { return GUI.lastPass.Any(e => e.text == text || e.texture == text || e.style == text); }
}
