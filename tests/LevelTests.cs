/*
 * Plays levels through GameTest's frames and taps: kicks, the win and loss screens, the revive,
 * the mission, the boss of level 10 and the zombie kinds of level 12. KickUntilEnd repeats
 * KickWhenReady until the end title appears, MoneyAux reads the coins earned in the run, and
 * LetZombiesBite runs frames with no taps until the player's HP is gone. Loop bounds count passes
 * at 60 per second, the rate Until assumes, so 120 * 60 is about two minutes of play.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Playing a level, the mission, the zombie kinds, the boss and the revive.</summary>
public class LevelTests : GameTest
{
	/// <summary>
	/// GameObject.Find returns null for inactive objects, so this is true only once the end screen
	/// is up.
	/// </summary>
	static bool Ended() { return GameObject.Find("EndTitle") != null; }

	static void KickUntilEnd(float seconds)
	{
		// Each pass is a tap or one frame; it stops early on the end title but doesn't assert that
		// it came.
		for (int i = 0; i < seconds * 60 && !Ended(); i++)
			KickWhenReady();
	}

	static int MoneyAux() { return CryptoPlayerPrefs.GetInt("MoneyAux"); }

	// Bites until the player's HP is gone, with no taps.
	static void LetZombiesBite() { Assert.True(Until(() => PlayerManager.instance.playerHp.valueCurrent <= 0, 30)); }

	[Fact]
	public void StartSpendsALifeAndTheWaveComesWithBars()
	{
		StartLevel("3");
		// One start spends a life: five become 4.
		Assert.Equal(4, InitScript.Instance.GetLife());
		Assert.Equal(1, CryptoPlayerPrefs.GetInt("PlayCount"));
		Assert.NotNull(PlayerManager.instance.ball);
		Assert.True(Until(() => GameObject.Find("Zombie1(Clone)") != null, 2));
		// The enemy bar spawned with the first zombie follows that zombie.
		Assert.Equal(GameObject.Find("Zombie1(Clone)"), GameObject.Find("enemybar(Clone)").GetComponent<EnergyBarToolkit.EnergyBarFollowObject>().followObject);
	}

	[Fact]
	public void AKickOnTheZombiesSideKnocksItDown()
	{
		StartLevel("3");
		Play.Wait(1.5f);
		Rigidbody2D ball = PlayerManager.instance.ball.GetComponent<Rigidbody2D>();
		// A tap at the top of the screen is no kick.
		Play.Tap(960, 700);
		Assert.Equal(0, ball.velocity.x);
		// A low tap at x 960 is a right-side kick: score 1, one coin, the zombie down and the ball
		// back to the left.
		Play.Tap(960, 300);
		Play.Wait(0.5f);
		Assert.Equal(1, GameManager.Instance.score);
		Assert.Equal(1, MoneyAux());
		Assert.True(Find<ManageZombie1>("Zombie1(Clone)").dead);
		Assert.True(ball.velocity.x < 0);
	}

	[Fact]
	public void AKickAwayFromTheZombiesSendsTheBallThatWay()
	{
		StartLevel("3");
		Play.Wait(1.5f);
		Play.Tap(320, 300);
		// The left kick sends the ball left faster than 10 units a second, and the zombie on the
		// right keeps standing.
		Assert.True(PlayerManager.instance.ball.GetComponent<Rigidbody2D>().velocity.x < -10);
		Assert.False(Find<ManageZombie1>("Zombie1(Clone)").dead);
	}

	[Fact]
	public void LastZombieDownOwnsTheLevel()
	{
		StartLevel("3");
		KickUntilEnd(60);
		Assert.Equal("Level Owned", Text("EndTitle"));
		Assert.Equal(MoneyAux().ToString(), Text("EndCoins"));
		// The end screen's coins, the run's coins and the cloud coins all agree, and winning level
		// 3 sets progress to 4.
		Assert.Equal(MoneyAux(), AWSManager.Instance.UserInfo.Coins);
		Assert.Equal("4", AWSManager.Instance.UserInfo.Progress);
		Play.Click("NextBtn");
		Assert.Equal("4", Application.loadedLevelName);
	}

	[Fact]
	public void BitesToNothingFailTheLevelAndCreditTheCoins()
	{
		StartLevel("3");
		// The first bite leaves 80 HP within 10 seconds, and no other bite comes in the next 1.9
		// seconds.
		Assert.True(Until(() => PlayerManager.instance.playerHp.valueCurrent == 80, 10));
		Play.Wait(1.9f);
		Assert.Equal(80, PlayerManager.instance.playerHp.valueCurrent);
		LetZombiesBite();
		// Declining the revive, then 1.1 seconds for the end screen to appear.
		Play.Click("NoThanksBtn");
		Play.Wait(1.1f);
		Assert.Equal("Level Failed", Text("EndTitle"));
		Assert.False(Find<UnityEngine.UI.Button>("NextBtn").interactable);
		// A loss leaves progress at the fresh start value of 1 and Next disabled.
		Assert.Equal("1", AWSManager.Instance.UserInfo.Progress);
		Play.Click("RestartBtn");
		Assert.Equal("3", Application.loadedLevelName);
		Assert.Null(GameObject.Find("EndTitle"));
	}

	[Fact]
	public void ReviveOnceThenTheLevelFails()
	{
		StartLevel("3");
		Play.Wait(4);
		// The revive window's buttons can't be reached until a revive is offered.
		Assert.False(Play.Click("WatchVideoBtn") || Play.Click("NoThanksBtn"));
		Assert.Null(GameObject.Find("EndTitle"));
		Assert.Contains(Play.Show(), l => l.StartsWith("Zombie1(Clone): at ("));
		Assert.DoesNotContain(Play.Show(), l => l.StartsWith("ReviveWindow") || l.StartsWith("WatchVideoBtn"));
		LetZombiesBite();
		Assert.True(GameManager.Instance.usedRevive);
		Assert.False(GameManager.Instance.canWalk);
		// The first death offers the revive: usedRevive is set, walking stops and HP reads 0/100.
		Assert.Subset(Play.Show().ToHashSet(), new HashSet<string> { "PlayerHP: 0/100", "ReviveWindow: ShowSkins", "WatchVideoBtn: button" });
		Play.Click("WatchVideoBtn");
		Assert.Equal(100, PlayerManager.instance.playerHp.valueCurrent);
		Play.Wait(0.2f);
		// Each zombie still moving has a velocity of the same sign as its x position, so the
		// product is positive.
		Assert.All(Engine.SceneObjects.Where(o => o.tag == "enemy" && o.GetComponent<Rigidbody2D>().velocity.x != 0), z => Assert.True(z.GetComponent<Rigidbody2D>().velocity.x * z.transform.position.x > 0));
		Play.Wait(1.5f);
		Assert.True(GameManager.Instance.canWalk && PlayerManager.instance.gameStartedAux);
		// A second death offers no revive; the level fails.
		LetZombiesBite();
		Play.Wait(1.1f);
		Assert.Equal("Level Failed", Text("EndTitle"));
		Play.Click("ExitBtn");
		Assert.Equal("demo", Application.loadedLevelName);
	}

	[Fact]
	public void MissionStartsAtOnceAndAWinDoublesTheCoins()
	{
		// Seed 1 fixes the mission's random zombie count, checked to fall in 10..39.
		UnityEngine.Random.InitState(1);
		Play.Load("mission");
		Play.Wait(0.1f);
		Assert.True(GameManager.Instance.enabled && PlayerManager.instance.gameStartedAux);
		Assert.InRange(GameManager.Instance.QtZombies, 10, 39);
		// The mission starts with no menu, so there is no leave-menu button to press.
		Assert.False(Play.Click("LeaveMenuBtn"));
		for (int i = 0; i < 300 * 60 && !GameManager.Instance.Won; i++)
			KickWhenReady();
		int money = MoneyAux(), hp = PlayerManager.instance.playerHp.valueCurrent;
		// Zombies still standing when the last one spawned goes down stop: no bite turns the win into a loss.
		Assert.Contains(Engine.SceneObjects, o => o.tag == "enemy" && !Dead(o));
		// The 30-second wait shows HP stays put after the win.
		Play.Wait(30);
		Play.Click("NoThanksBtn");
		Play.Wait(1.1f);
		Assert.Equal(hp, PlayerManager.instance.playerHp.valueCurrent);
		Assert.Equal("Mission Owned", Text("EndTitle"));
		// A won mission doubles the run's coins: 12 earned would show 24 and credit 24.
		Assert.Equal((2 * money).ToString(), Text("EndCoins"));
		Assert.Equal(2 * money, AWSManager.Instance.UserInfo.Coins);
	}

	[Fact]
	public void MissionLostSaysMissionFailed()
	{
		Play.Load("mission");
		LetZombiesBite();
		Play.Click("NoThanksBtn");
		Play.Wait(1.1f);
		Assert.Equal("Mission Failed", Text("EndTitle"));
	}

	static void PlayToTheBoss()
	{
		StartLevel("10");
		for (int i = 0; i < 120 * 60 && !PlayerManager.instance.FightingBoss; i++)
			KickWhenReady();
		Assert.True(PlayerManager.instance.FightingBoss);
	}

	[Fact]
	public void ReturnedBombsBringTheBossDown()
	{
		PlayToTheBoss();
		// The tap comes as soon as a bomb exists, before it reaches the detector, so it is a miss.
		Assert.True(Until(() => PlayerManager.instance.bossbomb != null, 10));
		Play.Tap(960, 300);
		Assert.True(GameObject.Find("MissTxt") != null);
		Play.Wait(1.1f);
		Assert.Null(GameObject.Find("MissTxt"));
		for (int i = 0; i < 60 * 60 && !Ended(); i++) {
			GameObject bomb = PlayerManager.instance.bossbomb;
			// Only a bomb within 1 unit of the right detector is tapped back at the boss.
			if (bomb != null && Mathf.Abs(bomb.transform.position.x - PlayerManager.instance.detectRight.position.x) < 1)
				Play.Tap(960, 300);
			else
				Engine.Frame();
		}
		Assert.Equal("Level Owned", Text("EndTitle"));
		Assert.Equal(0, ManageZombie4.instance.HP);
		// Beating level 10 sets progress to 11 and adds 10 to the map's marks.
		Assert.Equal("11", AWSManager.Instance.UserInfo.Progress);
		Assert.Contains("10", PlayerPrefs.GetString("LevelsMap.Completed").Split(','));
	}

	[Fact]
	public void ABombLetThroughFailsTheLevel()
	{
		PlayToTheBoss();
		Assert.True(Until(Ended, 20));
		Assert.Equal("Level Failed", Text("EndTitle"));
		// With no taps the first bomb through fails the level while the boss still has 3 HP.
		Assert.Equal(3, ManageZombie4.instance.HP);
	}

	static bool Dead(GameObject z)
	{
		// Takes dead from the first of these four kinds the object carries; ManageZombie4 is not
		// among them.
		return z.GetComponent<ManageZombie1>()?.dead ?? z.GetComponent<ManageZombie2>()?.dead ?? z.GetComponent<ManageZombie3>()?.dead ?? z.GetComponent<ManageZombie5>().dead;
	}

	[Fact]
	public void EachKindTakesItsHitsAndPaysItsCoins()
	{
		StartLevel("12");
		Dictionary<string, int> paid = new Dictionary<string, int>();
		HashSet<GameObject> down = new HashSet<GameObject>();
		bool hid = false;
		for (int i = 0; i < 120 * 60 && !Ended(); i++) {
			int before = MoneyAux();
			KickWhenReady();
			GameObject[] zombies = Engine.SceneObjects.Where(o => o.tag == "enemy").ToArray();
			// Records whether a ManageZombie5 was ever seen invisible with its collider off.
			hid |= zombies.Any(z => z.GetComponent<ManageZombie5>()?.GoInvisible == true && !z.GetComponent<BoxCollider2D>().enabled);
			// HashSet.Add is true only the first time, so each zombie counts as fallen in a single
			// pass.
			GameObject[] fallen = zombies.Where(z => Dead(z) && down.Add(z)).ToArray();
			// Coins are credited only when exactly one zombie fell in the pass, since two could
			// not be split; later ones of the same name overwrite.
			if (fallen.Length == 1)
				paid[fallen[0].name] = MoneyAux() - before;
		}
		Assert.Equal("Level Owned", Text("EndTitle"));
		Assert.Equal(new Dictionary<string, int> { { "Zombie1(Clone)", 1 }, { "Zombie2(Clone)", 3 }, { "Zombie3(Clone)", 5 }, { "Zombie5(Clone)", 7 } }, paid);
		Assert.True(hid);
		// The helmet and the armour fly off on their own.
		Assert.Contains(Engine.SceneObjects, o => o.name == "Capacete" && o.transform.parent == null);
		Assert.Contains(Engine.SceneObjects, o => o.name == "Ombreira" && o.transform.parent == null);
	}
}
