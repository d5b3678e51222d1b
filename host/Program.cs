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

	/// <summary>Presses the Button on the active object of that name; false when a player can't reach it.</summary>
	public static bool Click(string name)
	{
		Button button = GameObject.Find(name)?.GetComponent<Button>();
		if (!Reachable(button))
			return false;
		button.onClick.Invoke();
		Engine.Frame();
		return true;
	}

	// Interactable, and not in a window that its Animator's ShowSkins hides.
	static bool Reachable(Button button)
	{
		Animator window = button?.transform.parent?.GetComponent<Animator>();
		return button != null && button.interactable && (window == null || !window.bools.TryGetValue("ShowSkins", out bool shown) || shown);
	}

	// Where a sprite is, with its turn and scale where they are not the default.
	static string Place(Transform t)
	{
		return FormattableString.Invariant($"at ({t.position.x:0.#}, {t.position.y:0.#})")
			+ (t.eulerAngles.z != 0 ? FormattableString.Invariant($" turned {t.eulerAngles.z:0.#}") : "")
			+ (!t.localScale.Equals(Vector3.one) ? FormattableString.Invariant($" scale ({t.localScale.x:0.##}, {t.localScale.y:0.##})") : "");
	}

	/// <summary>
	/// What a player sees, a line an active object: its text, a button that can be pressed, a bar's value, a
	/// sprite's place (with its turn and scale where not the default) and the Animator's bools that are on.
	/// </summary>
	public static IEnumerable<string> Show()
	{
		foreach (GameObject go in Engine.SceneObjects.ToArray()) {
			if (!go.activeInHierarchy)
				continue;
			List<string> seen = new List<string>();
			if ((go.GetComponent<Text>()?.text ?? go.GetComponent<TextMesh>()?.text) is string text)
				seen.Add(text);
			if (Reachable(go.GetComponent<Button>()))
				seen.Add("button");
			if (go.GetComponent<EnergyBar>() is EnergyBar bar)
				seen.Add(bar.valueCurrent + "/" + bar.valueMax);
			if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite && sprite.enabled)
				seen.Add(Place(go.transform));
			if (go.GetComponent<Animator>() is Animator animator)
				seen.AddRange(animator.bools.Where(b => b.Value).Select(b => b.Key));
			if (seen.Count > 0)
				yield return go.name + ": " + string.Join(", ", seen);
		}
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
