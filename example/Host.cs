using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Runs the engine stand-in's player loop and turns console commands into the frame's input.
/// </summary>
public static class Host
{
	/// <summary>Starts afresh at the scene; GameGlobals comes with the first scene.</summary>
	public static void Boot(string scene)
	{
		PlayerLoop.Reset();
		Scenes.Register();
		PlayerLoop.LoadLevel(scene);
		PlayerLoop.Frame();
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) PlayerLoop.Frame();
	}

	/// <summary>
	/// Commands: wait SECONDS, click NAME [N], tap X Y, touch X Y PHASE, tilt X, press BUTTON,
	/// key K, show. Input lasts one frame, and one more frame shows what it did. Answers with the
	/// scene's name and the last OnGUI pass, one element a line.
	/// </summary>
	public static string Run(string command)
	{
		string[] w = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string error = null;
		switch (w[0]) {
			case "wait": Frames((int)Math.Round(Number(w[1]) * 60)); break;
			case "click":
				int n = 1;
				bool counted = w.Length > 2 && int.TryParse(w[w.Length - 1], out n);
				string name = string.Join(" ", w, 1, w.Length - (counted ? 2 : 1));
				GUIElement button = Button(name, counted ? n : 1);
				if (button == null) { error = "no button " + name; break; }
				Input.Click(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2);
				Frames(2);
				break;
			case "tap": Input.Click(Number(w[1]), Number(w[2])); Frames(2); break;
			case "touch": Input.AddTouch(Number(w[1]), Number(w[2]), (TouchPhase)Enum.Parse(typeof(TouchPhase), w[3], true)); Frames(2); break;
			case "tilt": Input.acceleration = new Vector3(Number(w[1]), 0, 0); Frames(2); break;
			case "press": Input.PressButton(w[1]); Frames(2); break;
			case "key": Input.PressKey(w[1]); Frames(2); break;
			case "show": break;
			default: error = "unknown command " + w[0]; break;
		}
		StringBuilder s = new StringBuilder();
		if (error != null) s.AppendLine(error);
		s.AppendLine("scene: " + PlayerLoop.loadedLevelName);
		foreach (GUIElement e in GUI.lastPass) s.AppendLine("  " + e);
		return s.ToString();
	}

	/// <summary>The Nth button of the last pass whose style or text is the name.</summary>
	static GUIElement Button(string name, int n)
	{
		foreach (GUIElement e in GUI.lastPass)
			if (e.kind == "button" && (e.style == name || e.text == name) && --n == 0) return e;
		return null;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }
}
