/*
 * Tests the skins window in level 5, lives, the rate-us prompt and audio, then the tweens scene
 * and the Lean audio pieces in a second class. Coins are read and written on the cloud UserInfo,
 * Counts joins the shop's labels into one string, and Dressed joins the animator, protection bar
 * and chosen skin so one equality checks all three. Restart saves PlayerPrefs and resets the
 * engine on the same file, as a new start of the host.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The skins window (ball shop, skins, old player shop), lives, the rate-us prompt and audio.</summary>
public class ShopTests : GameTest
{
	static int Coins { get { return AWSManager.Instance.UserInfo.Coins; } set { AWSManager.Instance.UserInfo.Coins = value; } }

	static bool Active(string name) { return GameObject.Find(name) != null; }

	/// <summary>
	/// In order: fire, ice, dinamite, tornado, then coins.
	/// </summary>
	static string Counts() { return string.Join(" ", new[] { "FireBallCount", "IceBallCount", "DinamiteCount", "TornadoCount", "Coins" }.Select(Text)); }

	// The player's animator, the protection bar shown and the skin whose button is disabled.
	static string Dressed()
	{
		string prot = string.Join(",", new[] { "DefaultProt", "StreetProt", "LonaldinhoProt" }.Where(Active));
		// The chosen skin is the one whose button is disabled.
		string chosen = string.Join(",", new[] { "Default", "Facebook", "Street", "Lolaldinho", "Bulkk" }.Where(s => !Find<Button>("Skin" + s + "Btn").interactable));
		return PlayerManager.instance.GetComponent<Animator>().runtimeAnimatorController.name + " " + prot + " " + chosen;
	}

	[Fact]
	public void BallsAreBoughtForTheirPrice()
	{
		Play.Load("5");
		Coins = 1800;
		foreach (string ball in "FireBall FireBall FireBall FireBall IceBall IceBall IceBall Dinamite Tornado Tornado".Split(' '))
			Play.Click("Buy" + ball + "Btn");
		// At 100 for fire and ice, 500 for dinamite and 300 for tornado, 400 + 300 + 500 + 600
		// spends all 1800, so every buy succeeds.
		Assert.Equal("4 3 1 2 0", Counts());
	}

	[Fact]
	public void ShortOfCoinsABallIsNotBought()
	{
		Play.Load("5");
		Coins = 499;
		// Each is tried one coin short of its price: dinamite at 499, tornado at 299, fire and ice at 99.
		foreach (string ball in "Dinamite FireBall IceBall Tornado FireBall IceBall FireBall IceBall".Split(' '))
			Play.Click("Buy" + ball + "Btn");
		// Trace: dinamite fails at 499, fire 399, ice 299, tornado fails at 299, fire 199, ice 99,
		// then both fail at 99; 2 fire, 2 ice, 99 left.
		Assert.Equal("2 2 0 0 99", Counts());
	}

	[Fact]
	public void ABoughtSkinDressesThePlayerAndStaysForTheNextLevel()
	{
		Play.Load("5");
		Coins = 2500;
		Play.Click("CharacterTab");
		// The character tab shows only the character list.
		Assert.Equal("CharacterList", string.Join(",", new[] { "BallsList", "StadiumList", "CharacterList" }.Where(Active)));
		Play.Click("SkinStreetBtn");
		Assert.Equal("StreetAnimator StreetProt Street", Dressed());
		// Street costs 2000: 2500 leave 500.
		Assert.Equal(500, Coins);
		Play.Load("6");
		Play.Click("CharacterTab");
		// The skin is still worn after the next level loads.
		Assert.Equal("StreetAnimator StreetProt Street", Dressed());
	}

	[Fact]
	public void SkinsAreBoughtOnceThenFree()
	{
		Play.Load("5");
		Play.Click("CharacterTab");
		foreach ((string skin, int price, string prot) in new[] { ("Street", 2000, "StreetProt"), ("Lolaldinho", 1500, "LonaldinhoProt"), ("Bulkk", 1000, "DefaultProt") }) {
			Play.Click("SkinDefaultBtn");
			Coins = price - 1;
			Play.Click("Skin" + skin + "Btn");
			// One coin short, the skin isn't bought and the default stays.
			Assert.Equal("DefaultAnimator DefaultProt Default", Dressed());
			Coins = price;
			Play.Click("Skin" + skin + "Btn");
			Play.Click("SkinDefaultBtn");
			Play.Click("Skin" + skin + "Btn");
			Assert.Equal(skin + "Animator " + prot + " " + skin, Dressed());
			// Bought at its exact price the skin leaves 0 coins, and choosing it again after the
			// default costs nothing.
			Assert.Equal(0, Coins);
		}
	}

	[Fact]
	public void TheFacebookSkinNeedsALogin()
	{
		Play.Load("5");
		Play.Click("CharacterTab");
		Play.Click("SkinFacebookBtn");
		// Without an account the login fails and the loading image is hidden again.
		Assert.False(FBManager.Instance.IsLoggedIn);
		Assert.False(Find<Image>("Loading").enabled);
		UseFacebookAccount();
		Play.Click("SkinFacebookBtn");
		Assert.True(FBManager.Instance.IsLoggedIn);
		// This press only logs in; the skin is chosen by the next one.
		Assert.Equal("DefaultAnimator DefaultProt ", Dressed());
		Play.Click("SkinFacebookBtn");
		Assert.Equal("FacebookAnimator DefaultProt Facebook", Dressed());
	}

	[Fact]
	public void TheOldPlayerShopSetsThePlayerSelected()
	{
		Play.Load("5");
		Play.Click("BuyPlayerFireBtn");
		// The fire player is read from CryptoPlayerPrefs, the others from PlayerPrefs.
		Assert.Equal("Fire", CryptoPlayerPrefs.GetString("PlayerSelected"));
		foreach (string player in new[] { "Ice", "Green", "Normal" }) {
			Play.Click("BuyPlayer" + player + "Btn");
			Assert.Equal(player, PlayerPrefs.GetString("PlayerSelected"));
		}
	}

	[Fact]
	public void EachStartSpendsALifeAndNoneLeftOpensTheLivesWindow()
	{
		// Five starts spend all five lives.
		for (int i = 0; i < 5; i++)
			StartLevel("5");
		Assert.Equal(0, InitScript.Instance.GetLife());
		Play.Load("5");
		Play.Click("LeaveSkinsBtn");
		Assert.True(Active("LifesWindow"));
		Play.Wait(1);
		// No lives opens the lives window, and after a second the skins window is back.
		Assert.True(Active("SkinsWindow"));
		Play.Click("LeaveMenuBtn");
		Assert.Null(PlayerManager.instance.ball);
		// Leaving the menu then starts nothing: no ball, and PlayCount stays 5.
		Assert.Equal(5, CryptoPlayerPrefs.GetInt("PlayCount"));
	}

	// As if the minutes had passed since the lives' clock was set.
	static void Later(int minutes)
	{
		long clock = long.Parse(CryptoPlayerPrefs.GetString("LifeClock"));
		// The clock holds ticks as a string; subtracting the minutes moves it into the past.
		CryptoPlayerPrefs.SetString("LifeClock", (clock - System.TimeSpan.FromMinutes(minutes).Ticks).ToString());
	}

	[Fact]
	public void LivesComeBackEachHalfHourFromTheFirstOneSpent()
	{
		StartLevel("5");
		Later(20);
		StartLevel("5");
		StartLevel("5");
		Later(45);
		// Trace: the first start sets the clock; two more 20 minutes later leave 2 lives; at 65
		// minutes two half-hours give 4, at 91 three give 5.
		Assert.Equal(4, InitScript.Instance.GetLife());
		Later(26);
		Assert.Equal(5, InitScript.Instance.GetLife());
	}

	[Fact]
	public void RateUsIsShownOnceByAOneInFiveChance()
	{
		// Seed 25 draws 0.787 and seed 4 draws 0.816 first: just under and just over four in five.
		foreach ((int seed, bool shown) in new[] { (25, false), (4, true), (4, false) }) {
			Play.Load("5");
			UnityEngine.Random.InitState(seed);
			Engine.Frame();
			// Each pass loads level 5, reseeds, then runs one frame; the second seed-4 pass shows
			// nothing because it was shown once already.
			Assert.Equal(shown, Active("RateUs"));
		}
	}

	[Fact]
	public void MusicFollowsTheScene()
	{
		Play.Load("demo");
		Engine.Frame();
		Assert.Equal("MusicaComeco", AudioManager.AudioGeneral.AudioBGM.clip.name);
		Play.Load("5");
		Engine.Frame();
		// Each scene brings its own music clip.
		Assert.Equal("MusicaDentroJogo", AudioManager.AudioGeneral.AudioBGM.clip.name);
	}

	// Music and sound volumes.
	static string Volumes() { return System.FormattableString.Invariant($"{AudioManager.AudioGeneral.AudioBGM.volume} {AudioManager.AudioGeneral.MyAudioSource.volume}"); }

	// As the host quits and starts again on the same PLAYERPREFS.
	static void Restart(string scene)
	{
		// Saves first so Reset starts from what was written.
		PlayerPrefs.Save();
		Engine.Reset();
		Play.Load(scene);
		Engine.Frame();
	}

	[Fact]
	public void MusicAndSoundTogglesAreKeptForTheNextStart()
	{
		Play.Load("demo");
		Engine.Frame();
		Assert.Equal("0.5 0.5", Volumes());
		Play.Click("MusicBtn");
		// Music off saves 0 for the music and keeps sound at 0.5, and both survive the restart.
		Assert.Equal("0 0.5", Volumes());
		Restart("demo");
		Assert.Equal("0 0.5", Volumes());
		Play.Click("MusicBtn");
		Play.Click("SoundBtn");
		// Music on and sound off give "0.5 0", kept into level 5.
		Assert.Equal("0.5 0", Volumes());
		Restart("5");
		Assert.Equal("0.5 0", Volumes());
	}

	[Fact]
	public void VolumeOffLastsUntilTheNextStart()
	{
		Play.Load("demo");
		Engine.Frame();
		Play.Click("VolumeOffBtn");
		Assert.Equal("0.5 0", Volumes());
		Restart("demo");
		// Volume off mutes the sound only until the next start.
		Assert.Equal("0.5 0.5", Volumes());
	}
}

/// <summary>The tween scripts of the "tweens" scene and the Lean audio pieces.</summary>
public class TweenTests : GameTest
{
	static Transform Of(string name) { return GameObject.Find(name).transform; }

	/// <summary>
	/// Positions within 0.05 units count as equal.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 0.05f, expected + " != " + actual); }

	[Fact]
	public void TheCubesMoveBackAndForth()
	{
		Play.Load("tweens");
		Engine.Frame();
		// Each cube moves by (-2, 2, 0) in one second and back in the next.
		Vector3 a = Of("CubeA").position, b = Of("CubeB").position, move = new Vector3(-2, 2, 0);
		Play.Wait(1);
		Near(a + move, Of("CubeA").position);
		Near(b + move, Of("CubeB").position);
		Play.Wait(1);
		Near(a, Of("CubeA").position);
		Near(b, Of("CubeB").position);
	}

	[Fact]
	public void TheSequenceMovesTurnsAndScalesItsTargetForFourLoops()
	{
		Play.Load("tweens");
		Engine.Frame();
		Transform target = Of("Target");
		Vector3 start = target.position, end = new Vector3(start.x + 4, 2, 0);
		Play.Wait(1);
		Near(new Vector3(start.x + 2, 2, 0), target.position);
		// Halfway through, the target is 2 units along and turned 135 degrees.
		Near(new Vector3(0, 135, 0), target.eulerAngles);
		Play.Wait(1);
		Near(end, target.position);
		Near(new Vector3(1, 0.2f, 1), target.localScale);
		Play.Wait(4);
		Near(end, target.position);
		Play.Wait(2);
		Near(start, target.position);
		Near(Vector3.one, target.localScale);
		Play.Wait(1);
		// It waits at the end, returns to the start by 6 seconds, then stays there.
		Near(start, target.position);
	}

	[Fact]
	public void LeanTesterReportsAfterItsTimeout()
	{
		// Console output is captured and restored in finally, since Console.Out is shared by the
		// whole process.
		TextWriter console = System.Console.Out;
		StringWriter log = new StringWriter();
		System.Console.SetOut(log);
		try {
			Play.Load("tweens");
			Play.Wait(14.5f);
			// The report comes between 14.5 and 15.5 seconds.
			Assert.DoesNotContain("Tests timed out!", log.ToString());
			Play.Wait(1);
			Assert.Contains("Tests timed out!", log.ToString());
		} finally {
			System.Console.SetOut(console);
		}
	}

	[Fact]
	public void TheAudioStreamCopiesItsSamplesInOrder()
	{
		LeanAudioStream stream = new LeanAudioStream(new float[] { 1, 2, 3, 4, 5 });
		float[] data = new float[2];
		stream.OnAudioRead(data);
		Assert.Equal(new float[] { 1, 2 }, data);
		stream.OnAudioRead(data);
		Assert.Equal(new float[] { 3, 4 }, data);
		stream.OnAudioSetPosition(1);
		stream.OnAudioRead(data);
		// Each read copies as many samples as the buffer holds; setting position 1 restarts from
		// the second sample.
		Assert.Equal(new float[] { 2, 3 }, data);
	}

	[Fact]
	public void TheAudioOptionsSettersChain()
	{
		Vector3[] vibrato = { Vector3.one };
		LeanAudioOptions options = new LeanAudioOptions();
		// Each setter returns the same options, so calls chain.
		Assert.Same(options, options.setFrequency(22050).setVibrato(vibrato));
		Assert.Equal(22050, options.frequencyRate);
		Assert.Same(vibrato, options.vibrato);
	}
}
