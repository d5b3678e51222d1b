/*
 * Plays the fire, ice and tornado power-ups from stock kept in CryptoPlayerPrefs, the tutorials of
 * levels 1 and 2, and head training in a second class. Stock sets a count before the button is
 * pressed, Power reads which effect child is on the ball, and KickUntil repeats KickWhenReady
 * until a condition holds or the time ends, then asserts it. Head-training taps are timed by
 * Header, which waits for the ball falling past a height.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The power-ups in play and the tutorials of levels 1 and 2.</summary>
public class PowerTests : GameTest
{
	static GameObject Ball() { return PlayerManager.instance.ball; }

	/// <summary>
	/// As the tests use them, child 0 shows the fire ball and child 1 the ice ball.
	/// </summary>
	static bool Power(int child) { return Ball().transform.GetChild(child).gameObject.activeSelf; }

	static void Stock(string key, int n) { CryptoPlayerPrefs.SetInt(key, n); }

	static void KickUntil(System.Func<bool> done, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !done(); i++)
			KickWhenReady();
		Assert.True(done());
	}

	[Fact]
	public void FireBallTakesOneFromStockNoneInStockNothingHappens()
	{
		StartLevel("5");
		Play.Click("FireBallBtn");
		Play.Click("IceBallBtn");
		Play.Click("TornadoBtn");
		// With no stock none of the three buttons does anything.
		Assert.False(Power(0) || Power(1) || PlayerManager.instance.usingTornado);
		Stock("SkinBallFire", 2);
		Stock("SkinBallIce", 1);
		Play.Click("FireBallBtn");
		Assert.True(Power(0));
		// One fire ball is taken: 2 become 1.
		Assert.Equal(1, CryptoPlayerPrefs.GetInt("SkinBallFire"));
		// While a power is on the ball, no other is taken.
		Play.Click("IceBallBtn");
		Play.Click("FireBallBtn");
		Assert.False(Power(1));
		Assert.Equal(1, CryptoPlayerPrefs.GetInt("SkinBallFire"));
		Assert.Equal(1, CryptoPlayerPrefs.GetInt("SkinBallIce"));
	}

	[Fact]
	public void AnArmouredZombieKilledByTheFireBallStaysDown()
	{
		// Twenty fire balls cover the loop, which spends one each time the fire is off.
		Stock("SkinBallFire", 20);
		StartLevel("7");
		ManageZombie3 killed = null;
		for (int i = 0; i < 90 * 60 && killed == null; i++) {
			if (!Power(0))
				Play.Click("FireBallBtn");
			KickWhenReady();
			// Stops at the first ManageZombie3 found dead.
			killed = Engine.SceneObjects.Select(o => o.GetComponent<ManageZombie3>()).FirstOrDefault(z => z != null && z.dead);
		}
		// Child 3 of the dead zombie is its fire.
		Assert.True(killed.transform.GetChild(3).gameObject.activeSelf);
		// The fire goes out a second later; the body keeps its collider and animator off.
		Play.Wait(1.1f);
		Assert.False(killed.transform.GetChild(3).gameObject.activeSelf);
		Assert.False(killed.GetComponent<BoxCollider2D>().enabled);
		Assert.False(killed.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void IceBallFreezesTheZombiesNearTheOneItHits()
	{
		Stock("SkinBallIce", 1);
		StartLevel("5");
		Play.Click("IceBallBtn");
		Assert.True(Power(1));
		Assert.Equal(0, CryptoPlayerPrefs.GetInt("SkinBallIce"));
		// The ice leaves the ball once it hits a zombie.
		KickUntil(() => !Power(1), 20);
		// The zombie hit is itself within 4 units.
		ManageZombie1 hit = Engine.SceneObjects.Select(o => o.GetComponent<ManageZombie1>()).First(z => z != null && z.dead);
		Assert.Equal(0, hit.speed);
		Play.Wait(1.9f);
		Assert.Equal(0, hit.speed);
		Play.Wait(0.2f);
		// Frozen at speed 0 for about two seconds, speed 2 again by 2.1.
		Assert.Equal(2, hit.speed);
	}

	[Fact]
	public void TornadoShootsFourBallsLeftAndRightWhileThePlayerHidesAndTakesNoOtherMeanwhile()
	{
		// Two in stock, so the second press would spend one if it were not refused.
		Stock("Tornado", 2);
		StartLevel("5");
		Play.Wait(1);
		Play.Click("TornadoBtn");
		Assert.Equal(1, CryptoPlayerPrefs.GetInt("Tornado"));
		Assert.True(PlayerManager.instance.usingTornado);
		Assert.False(Ball().activeSelf);
		Play.Click("TornadoBtn");
		Assert.Equal(1, CryptoPlayerPrefs.GetInt("Tornado"));
		var seen = new List<GameObject>();
		var sides = new List<int>();
		float start = Time.time;
		// Watches at most 3 seconds, taking each new tornado ball once with the sign of its x
		// velocity.
		while (PlayerManager.instance.usingTornado && Time.time - start < 3) {
			foreach (GameObject o in Engine.SceneObjects.Where(o => o.name == "Ball_NormalTornado(Clone)" && !seen.Contains(o)).ToList()) {
				seen.Add(o);
				sides.Add(System.Math.Sign(o.GetComponent<Rigidbody2D>().velocity.x));
			}
			if (Time.time - start > 0.5f)
				Assert.True(PlayerManager.instance.GetComponent<SpriteRenderer>().color.a < 0.1f);
			Engine.Frame();
		}
		Assert.Equal(new[] { 1, -1, 1, -1 }, sides);
		// Four balls alternate right and left, and the tornado ends 1.2 to 1.4 seconds after it
		// starts.
		Assert.InRange(Time.time - start, 1.2f, 1.4f);
		Assert.True(Ball().activeSelf);
		Play.Wait(0.2f);
		// Full opacity comes back 0.2 seconds after.
		Assert.Equal(1, PlayerManager.instance.GetComponent<SpriteRenderer>().color.a);
	}

	[Fact]
	public void Level1PausesForARightTapThenTeachesTheKickAtScore4()
	{
		StartLevel("1");
		Play.Wait(3.9f);
		Assert.Null(GameObject.Find("Tutorial1"));
		Play.Wait(0.2f);
		// Tutorial1 appears between 3.9 and 4.1 seconds in.
		Assert.NotNull(GameObject.Find("Tutorial1"));
		Assert.True(Until(() => Time.timeScale == 0, 1.1f));
		Assert.True(InitScript.Instance.gamepaused);
		Play.Tap(320, 300);
		// A left tap doesn't end this pause; only the right one does.
		Assert.Equal(0, Time.timeScale);
		Play.Tap(960, 300);
		Assert.Equal(1, Time.timeScale);
		Assert.False(InitScript.Instance.gamepaused);
		KickUntil(() => GameManager.Instance.score == 4, 60);
		// At score 4 the game stops, then pauses within 20 seconds.
		Assert.False(PlayerManager.instance.gameStartedAux);
		Assert.True(Until(() => Time.timeScale == 0, 20));
		Assert.True(InitScript.Instance.gamepaused);
		// The tap that ends the pause is the kick: the ball, on its way right, goes back left and a
		// knockdown follows with no other tap.
		Play.Tap(320, 300);
		Assert.True(PlayerManager.instance.gameStartedAux);
		Assert.Equal(1, Time.timeScale);
		Assert.True(PlayerManager.instance.ball.GetComponent<Rigidbody2D>().velocity.x < 0);
		Assert.True(Until(() => GameManager.Instance.score == 5, 6));
		KickUntil(() => GameObject.Find("EndTitle") != null, 60);
		Assert.Equal("Level Owned", Text("EndTitle"));
	}

	[Fact]
	public void Level2TutorialOpensInputOnALeftTapAndPowerUpTutorialsShow()
	{
		StartLevel("2");
		Play.Wait(3);
		// The ball lies in the right detector; before the tutorial closes the tap kicks nothing.
		Play.Tap(960, 300);
		// The player stays at y -3.6.
		Assert.Equal(-3.6f, PlayerManager.instance.transform.position.y, 3);
		Play.Tap(320, 300);
		Assert.True(PlayerManager.instance.level2Tut);
		Play.Wait(1);
		Play.Tap(960, 300);
		// Once level2Tut is set, the right tap lifts the player above -3.
		Assert.True(PlayerManager.instance.transform.position.y > -3);
		foreach (int score in new[] { 2, 3, 7 }) {
			// Scores 2, 3 and 7 map to PowerUpTutorial2, 3 and 4.
			string tut = "PowerUpTutorial" + (score == 7 ? 4 : score);
			// Stops on either the score or the tutorial, then asserts both, so a tutorial at the
			// wrong score fails.
			KickUntil(() => GameManager.Instance.score == score || GameObject.Find(tut) != null, 60);
			Assert.Equal(score, GameManager.Instance.score);
			Assert.NotNull(GameObject.Find(tut));
			Play.Click(tut + "CloseBtn");
			Assert.Null(GameObject.Find(tut));
		}
	}
}

/// <summary>Head training: headers as the ball falls onto the player's head.</summary>
public class HeadTrainingTests : GameTest
{
	static Rigidbody2D Ball() { return GameObject.Find("ball").GetComponent<Rigidbody2D>(); }

	static string Score() { return GameObject.Find("score").GetComponent<TextMesh>().text; }

	// Taps as the falling ball reaches the middle of the circle 2.5 above the player.
	static void Header()
	{
		// Waits until the ball falls below -0.95.
		Assert.True(Until(() => Ball().velocity.y < 0 && Ball().transform.position.y < -0.95f, 10));
		Play.Tap(640, 300);
	}

	[Fact]
	public void TenHeadersRaiseHeadPowerAndOpenTheMap()
	{
		Play.Load("HeadTraining");
		// Nine headers: the score text and the bar both count 1 to 9.
		for (int i = 1; i < 10; i++) {
			Header();
			Assert.Equal("Score " + i, Score());
			Assert.Equal(i, Find<EnergyBar>("bar").valueCurrent);
		}
		// The tenth raises HeadPower to 1 and opens the map.
		Header();
		Assert.Equal(1, PlayerPrefs.GetInt("HeadPower"));
		Assert.Equal("Map", Application.loadedLevelName);
	}

	[Fact]
	public void TheBallOnThePlayerEndsHeadingAndTheFloorEmptiesTheBar()
	{
		Play.Load("HeadTraining");
		Header();
		Assert.Equal(1, Find<EnergyBar>("bar").valueCurrent);
		// The ball lands on the player, heading ends, then the floor empties the bar.
		Assert.True(Until(() => !Control.instance.canHead, 5));
		Assert.True(Until(() => Find<EnergyBar>("bar").valueCurrent == 0, 5));
		Assert.Equal("Score 1", Score());
	}

	[Fact]
	public void ATapThatMissesEndsHeading()
	{
		Play.Load("HeadTraining");
		// A tap with no ball in reach ends heading, so the later header scores nothing.
		Play.Tap(640, 300);
		Assert.False(Control.instance.canHead);
		Header();
		Assert.Equal("Score 0", Score());
	}
}
