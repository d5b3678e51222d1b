/*
 * Plays the Facebook login, the level map, the logged-in screen and the account data kept in
 * PlayerPrefs and in the Cognito store, each test on the fresh world GameTest builds. A login only
 * succeeds after UseFacebookAccount, and the cloud values only come back if SeedCloud has written
 * them under the identity that login produces, so tests call both before LogIn or the login
 * button. The helpers read the map's completed marks, and the label texts of list entries in
 * order.
 */
using System.IO;
using System.Linq;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The start screen, the map, the logged-in screen and the account kept on the device and in Cognito.</summary>
public class AccountTests : GameTest
{
	const string FbId = "10210000000000001";
	/// <summary>
	/// The identity a successful login is expected to produce: it ends in the profile token, which
	/// is "token-" followed by the sample id.
	/// </summary>
	const string Identity = "us-east-1:graph.facebook.com:token-" + FbId;

	/// <summary>Puts the player's data and the consumables into the "cloud" for the sample account's identity.</summary>
	void SeedCloud()
	{
		// Overwrites the whole store file that GameTest points at this test's temp directory, so
		// only this identity exists in it; values are stored as strings and read back as 120 coins
		// and progress 6.
		File.WriteAllText(System.Environment.GetEnvironmentVariable("COGNITO_STORE"), "{ \"" + Identity + "\": {"
			+ " \"UserInfo\": { \"Coins\": \"120\", \"Progress\": \"6\" },"
			+ " \"Consumables\": { \"Gems\": \"50\", \"Lives\": \"20\" } } }");
	}

	/// <summary>
	/// Completed levels are kept as one comma-separated string of level numbers, such as "0,1,2".
	/// </summary>
	static string Completed() { return PlayerPrefs.GetString("LevelsMap.Completed"); }

	/// <summary>The texts of one label in each entry under a list's container.</summary>
	static string[] Entries(string container, string label)
	{
		// Walks the container's direct children in order and reads the Text of each child's label;
		// a missing container or label throws and fails the test.
		return GameObject.Find(container).transform.Cast<Transform>().Select(e => e.Find(label).GetComponent<Text>().text).ToArray();
	}

	static void LogIn()
	{
		// Whether the Facebook button logs in depends on FACEBOOK_ACCOUNT being set before this
		// call.
		Play.Load("demo");
		Play.Click("FBBtn");
	}

	[Fact]
	public void StartScreenLogsInAndOut()
	{
		UseFacebookAccount();
		SeedCloud();
		// The tags outlive a scene load, so they are cleared to see only what this login sends.
		OneSignal.Tags.Clear();
		Play.Load("demo");
		Play.Click("PlayBtn");
		Assert.True(GameObject.Find("PlayDialog").activeSelf);

		Play.Click("FBBtn");
		FBManager.Profile profile = FBManager.Instance.FBProfile;
		Assert.True(FBManager.Instance.IsLoggedIn);
		Assert.Equal("token-" + FbId, profile.Token);
		Assert.Equal("public_profile,email,user_friends", profile.Permissions);
		Assert.Equal("Marta Ribeiro", profile.Name);
		// A successful login unlocks the Facebook skin, stored as 1.
		Assert.Equal(1, CryptoPlayerPrefs.GetInt("UnlockedSkinFacebook"));
		Assert.Equal(FbId, OneSignal.Tags["FBID"]);
		Assert.Equal(Identity, AWSManager.Instance.Credentials.GetIdentityId());
		Assert.Equal(120, AWSManager.Instance.UserInfo.Coins);
		Assert.True(AWSManager.Instance.AppHasConsumables);
		// When the login ends the loading image is hidden and the button is disabled against a
		// second press.
		Assert.False(Find<Image>("Loading").enabled);
		Assert.False(Find<Button>("FBBtn").interactable);

		Play.Click("FBLogoutBtn");
		Assert.False(FBManager.Instance.IsLoggedIn);
		// Logout must clear both the manager's flag and the SDK's own.
		Assert.False(FB.IsLoggedIn);

		// The same account again: the tag is not sent twice.
		OneSignal.Tags.Clear();
		LogIn();
		Assert.True(FBManager.Instance.IsLoggedIn);
		Assert.Empty(OneSignal.Tags);
	}

	[Fact]
	public void FailedLoginOnlyHidesLoadingAndNothingIsCounted()
	{
		// GameTest clears FACEBOOK_ACCOUNT, so this login fails.
		OneSignal.Tags.Clear();
		LogIn();
		Assert.False(Find<Image>("Loading").enabled);
		Assert.False(FBManager.Instance.IsLoggedIn);
		Assert.True(Find<Button>("FBBtn").interactable);
		Assert.Equal(0, CryptoPlayerPrefs.GetInt("UnlockedSkinFacebook"));
		Assert.Empty(OneSignal.Tags);
		// With no login the credentials keep the unauthenticated identity.
		Assert.Equal("us-east-1:unauthenticated", AWSManager.Instance.Credentials.GetIdentityId());

		// Share and invite go to Facebook, which answers with an error while logged out.
		Play.Load("LoggedInScene");
		Play.Click("ShareBtn");
		// A frame after each click lets Facebook's error answer arrive before the counters are
		// read.
		Engine.Frame();
		Play.Click("InviteBtn");
		Engine.Frame();
		Assert.Equal(0, AWSManager.Instance.UserInfo.Shares);
		Assert.Equal(0, AWSManager.Instance.UserInfo.Invites);
		Assert.Equal("", AWSManager.Instance.UserInfo.LastShareDate);
		Assert.Equal("", Text("fbName"));
	}

	[Fact]
	public void MapReplaysProgressTurnsAndOpensScenes()
	{
		AWSManager.Instance.UserInfo.Progress = "3";
		PlayerPrefs.SetString("LevelsMap.Completed", "0,1,2,3,4,5,6,7"); // marks of a longer progress
		Play.Load("demo");
		Play.Click("PlayBtn");
		Play.Click("MapBtn");
		Assert.Equal("Map", Application.loadedLevelName);
		Engine.Frame();
		// The marks are rebuilt from Progress, one per level below it: progress 3 keeps 0, 1 and 2
		// and drops the other five.
		Assert.Equal("0,1,2", Completed());

		Transform map = GameObject.Find("CircularMap").transform;
		// A 500-pixel swipe left turns the map to 50 degrees and the same swipe right brings it
		// back to 0; the waits let each turn settle.
		Play.Swipe(900, 360, 400, 360);
		Play.Wait(0.6f);
		Assert.Equal(50, map.eulerAngles.z, 2);
		Play.Swipe(400, 360, 900, 360);
		Play.Wait(0.6f);
		Assert.Equal(0, map.eulerAngles.z, 2);

		// A login on the map syncs the cloud's progress, which is replayed.
		UseFacebookAccount();
		SeedCloud();
		Play.Click("FBLoginBtn");
		// The seeded progress 6 now gives six marks, 0 to 5.
		Assert.Equal("0,1,2,3,4,5", Completed());

		Play.Click("Level1Btn");
		Assert.Equal("1", Application.loadedLevelName);
		Play.Load("Map");
		Play.Click("HeadTrainingBtn");
		Assert.Equal("HeadTraining", Application.loadedLevelName);
	}

	[Fact]
	public void LoggedInScreenShowsProfileScoreSharesAndInvites()
	{
		UseFacebookAccount();
		SeedCloud();
		LogIn();
		Play.Load("LoggedInScene");
		Engine.Frame();
		Assert.Equal("Name: Marta Ribeiro", Text("fbName"));
		Assert.Equal("Id: " + FbId, Text("fbId"));
		Assert.Equal("Email: marta.ribeiro@example.com", Text("fbEmail"));
		Assert.Equal("Permissions: public_profile,email,user_friends", Text("fbPermissions"));
		Assert.Equal("Leadeboard: 3", Text("fbLeaderCount"));
		Assert.Equal("Score: 350", Text("fbScore"));
		Assert.Equal("Coins: 120", Text("awsCoins"));
		Assert.Equal("Progress: 6", Text("awsProgress"));

		// The new score is drawn in 1..999 from Random, which GameTest seeds, and shows after a
		// frame.
		Play.Click("SetScoreBtn");
		Engine.Frame();
		int score = AWSManager.Instance.UserInfo.Score;
		Assert.InRange(score, 1, 999);
		Assert.Equal("Score: " + score, Text("awsScore"));

		string today = System.DateTime.Now.ToString("yyyy-MM-dd");
		Play.Click("ShareBtn");
		Play.Click("ShareBtn");
		Engine.Frame();
		// Two shares on one day count 2 in total and 2 for the day, dated today as yyyy-MM-dd.
		Assert.Equal("Shares: 2", Text("awsShares"));
		Assert.Equal("Daily: 2", Text("awsSharesDayCount"));
		Assert.Equal("LastDate: " + today, Text("awsSharesDate"));

		// An invite on a new day starts the daily count again.
		AWSManager.Instance.UserInfo.LastInviteDate = "2000-01-01";
		AWSManager.Instance.UserInfo.InviteDailyCount = 5;
		Play.Click("InviteBtn");
		Engine.Frame();
		Assert.Equal("Invites: 1", Text("awsInvites"));
		Assert.Equal("Daily: 1", Text("awsInvitesDayCount"));
		Assert.Equal("LastDate: " + today, Text("awsInvitesDate"));
	}

	[Fact]
	public void LoggedInScreenListsConsumablesAndFriends()
	{
		UseFacebookAccount();
		SeedCloud();
		LogIn();
		Play.Load("LoggedInScene");
		Engine.Frame();
		Play.Click("SyncBtn");
		// The sync lists the seeded consumables in stored order, each name beside its value: Gems
		// 50, Lives 20.
		Assert.Equal(new[] { "Gems", "Lives" }, Entries("ConsumablesToBuyScrollContain", "ConsumableName"));
		Assert.Equal(new[] { "50", "20" }, Entries("ConsumablesToBuyScrollContain", "ConsumableCoast"));

		Play.Click("FriendsBtn");
		Assert.Equal(new[] { "Tiago Sousa", "Inês Carvalho" }, Entries("FriendsScrollContain", "FriendName"));

		Play.Click("BackBtn");
		Assert.Equal("demo", Application.loadedLevelName);
	}

	[Fact]
	public void CoinsAndProgressWonAreThereInTheNextRun()
	{
		StartLevel("3");
		// At most 60*60 passes, each a tap or a frame, until the end title shows.
		for (int i = 0; i < 60 * 60 && GameObject.Find("EndTitle") == null; i++)
			KickWhenReady();
		Assert.Equal("Level Owned", Text("EndTitle"));
		int coins = AWSManager.Instance.UserInfo.Coins;
		Assert.True(coins > 0);

		// Reset rebuilds the world on the same PLAYERPREFS file, so the coins and progress 4, one
		// past level 3, must come from saved data.
		Engine.Reset();
		Assert.Equal(coins, AWSManager.Instance.UserInfo.Coins);
		Assert.Equal("4", AWSManager.Instance.UserInfo.Progress);
	}

	[Fact]
	public void CognitoDataComesBackOnAnotherDevice()
	{
		UseFacebookAccount();
		LogIn();
		Play.Load("LoggedInScene");
		Play.Click("SetScoreBtn");
		int score = AWSManager.Instance.UserInfo.Score;
		Assert.True(score > 0);

		// A new PLAYERPREFS file acts as a second device while COGNITO_STORE stays the same; the
		// score reads 0 until the login brings it back.
		System.Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(dir, "other-device.txt"));
		Engine.Reset();
		Assert.Equal(0, AWSManager.Instance.UserInfo.Score);
		LogIn();
		Assert.Equal(score, AWSManager.Instance.UserInfo.Score);
	}
}
