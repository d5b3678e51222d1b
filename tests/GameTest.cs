using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh world on fresh saved data (its own PLAYERPREFS and COGNITO_STORE files, no
/// Facebook account unless it gives one), with Random seeded, and plays the host's scenes.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string dir = Directory.CreateTempSubdirectory("game-test").FullName;

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(dir, "prefs.txt"));
		Environment.SetEnvironmentVariable("COGNITO_STORE", Path.Combine(dir, "cognito.json"));
		Environment.SetEnvironmentVariable("FACEBOOK_ACCOUNT", null);
		Scenes.Register();
		Engine.Reset();
		UnityEngine.Random.InitState(7);
	}

	public void Dispose() { Directory.Delete(dir, true); }

	protected static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	protected static string Text(string name) { return Find<UnityEngine.UI.Text>(name).text; }

	/// <summary>Runs frames until the condition holds; false when the time runs out first.</summary>
	protected static bool Until(Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60; i++) {
			if (done())
				return true;
			Engine.Frame();
		}
		return done();
	}

	/// <summary>The sample account's file, as FACEBOOK_ACCOUNT.</summary>
	protected void UseFacebookAccount()
	{
		Environment.SetEnvironmentVariable("FACEBOOK_ACCOUNT", Path.Combine(AppContext.BaseDirectory, "facebook-account.json"));
	}

	/// <summary>Loads a level and leaves the skins window and the menu, as a player starts it.</summary>
	protected static void StartLevel(string level)
	{
		Play.Load(level);
		Play.Click("LeaveSkinsBtn");
		Play.Click("LeaveMenuBtn");
	}

	/// <summary>As a player: taps the side whose detector holds the ball while a zombie comes from there.</summary>
	protected static void KickWhenReady()
	{
		GameObject ball = PlayerManager.instance.ball;
		foreach (Transform detector in new[] { PlayerManager.instance.detectLeft, PlayerManager.instance.detectRight }) {
			float side = detector.position.x - PlayerManager.instance.transform.position.x;
			bool zombie = Engine.SceneObjects.Any(o => o.tag == "enemy" && o.activeInHierarchy && (o.transform.position.x - PlayerManager.instance.transform.position.x) * side > 0 && o.transform.position.y > -5);
			if (ball != null && ball.activeSelf && zombie && Mathf.Abs(ball.transform.position.x - detector.position.x) < 1.3f) {
				Play.Tap(side > 0 ? 960 : 320, 300);
				return;
			}
		}
		Engine.Frame();
	}
}
