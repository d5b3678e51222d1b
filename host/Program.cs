using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's commands: what a person does to the game through the host (and what the tests do).
/// </summary>
public static class Play
{
	public static void Load(string scene) { Engine.LoadScene(scene); }

	/// <summary>Runs frames for the given seconds of game time, 60 a second.</summary>
	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Engine.Frame();
	}

	public static void Tap(float x, float y) { Swipe(x, y, x, y); }

	public static void Swipe(float x1, float y1, float x2, float y2)
	{
		Engine.Press(x1, y1);
		Engine.Frame();
		Engine.Release(x2, y2);
		Engine.Frame();
	}

	/// <summary>Presses the Button on the active object of that name; false when there is none or it is not interactable.</summary>
	public static bool Click(string name)
	{
		Button button = GameObject.Find(name)?.GetComponent<Button>();
		if (button == null || !button.interactable)
			return false;
		button.onClick.Invoke();
		Engine.Frame();
		return true;
	}

	/// <summary>Each active object that holds a Text or TextMesh, with its text.</summary>
	public static IEnumerable<string> Show()
	{
		foreach (GameObject go in Engine.SceneObjects.ToArray())
			if (go.activeInHierarchy && (go.GetComponent<Text>()?.text ?? go.GetComponent<TextMesh>()?.text) is string text)
				yield return go.name + ": " + text;
	}
}

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Play.Load(args.Length > 0 ? args[0] : "demo");
		string line;
		while ((line = Console.ReadLine()) != null)
			Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
		// As Unity does on quit.
		PlayerPrefs.Save();
	}

	static void Run(string[] words)
	{
		if (words.Length == 0)
			return;
		float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		switch (words[0] + "/" + n.Length) {
		case "load/1": Play.Load(words[1]); break;
		case "wait/1": Play.Wait(n[0]); break;
		case "tap/2": Play.Tap(n[0], n[1]); break;
		case "swipe/4": Play.Swipe(n[0], n[1], n[2], n[3]); break;
		case "click/1":
			if (!Play.Click(words[1]))
				Console.WriteLine("no active button " + words[1]);
			break;
		case "show/0":
			foreach (string text in Play.Show())
				Console.WriteLine(text);
			break;
		default:
			Console.WriteLine("commands: load NAME | wait S | tap X Y | swipe X1 Y1 X2 Y2 | click NAME | show");
			break;
		}
	}
}
