/*
 * Wraps the Facebook SDK for the game: InitFB starts it once, and GetUserData sends four Graph
 * requests whose callbacks fill FBProfile and count their arrivals. The share and invite callbacks
 * add to the counters in AWSManager.UserInfo and then save them to Cognito. Instance creates the
 * object on first use and keeps it across scenes. Every callback first passes its result through
 * Failed, so a cancelled or failed call leaves FBProfile and the counters as they were.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Facebook.Unity;

/// <summary>
/// The player's Facebook side: SDK init, the profile fetched after a login, and share and invite,
/// which are counted in AWSManager.UserInfo. Made when first asked for and kept across scenes.
/// </summary>
public class FBManager : MonoBehaviour {

	/// <summary>
	/// JsonUtility fills only fields whose names match the JSON keys, so these lowercase names
	/// match the keys of the Graph replies.
	/// </summary>
	[Serializable]
	public class Datum
	{
		public string id;
		public string name;
	}

	public class Profile
	{
		public string Name;
		public string Id;
		public string Email;
		public Sprite Avatar;
		public string Permissions;
		public string Token;
		public List<Datum> Friends = new List<Datum> ();
		public int Score;
	}

	[Serializable]
	class MeData
	{
		public string id;
		public string name;
		public string email;
	}

	[Serializable]
	class FriendsData
	{
		public List<Datum> data;
	}

	[Serializable]
	class ScoreEntry
	{
		public int score;
	}

	[Serializable]
	class ScoresData
	{
		public List<ScoreEntry> data;
	}

	static FBManager instance;

	public static FBManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject ("FBManager").AddComponent<FBManager> ();
				DontDestroyOnLoad (instance.gameObject);
			}
			return instance;
		}
	}

	public bool IsLoggedIn;
	public bool FbUserdata;
	public Profile FBProfile = new Profile ();
	public string AppLinkUrl = "https://fb.me/zombiefootball";

	// Profile, picture, friends and score: FbUserdata turns true when all four have come.
	int userDataParts;

	public void InitFB ()
	{
		if (!FB.IsInitialized)
			FB.Init ();
	}

	public void GetUserData ()
	{
		// Reset before the four requests so that FbUserdata turns true only once four callbacks
		// have succeeded; if a part fails, the count stays below four and the flag stays false.
		FbUserdata = false;
		userDataParts = 0;
		FB.API ("/me?fields=id,name,email", HttpMethod.GET, ProfileCallback);
		FB.API ("/me/picture?type=square&width=128&height=128", HttpMethod.GET, PictureCallback);
		FB.API ("/me/friends", HttpMethod.GET, FriendsCallback);
		FB.API ("/me/scores", HttpMethod.GET, ScoreCallback);
	}

	void ProfileCallback (IGraphResult result)
	{
		if (Failed (result))
			return;
		MeData me = JsonUtility.FromJson<MeData> (result.RawResult);
		FBProfile.Id = me.id;
		FBProfile.Name = me.name;
		FBProfile.Email = me.email;
		UserDataPartArrived ();
	}

	void PictureCallback (IGraphResult result)
	{
		if (Failed (result))
			return;
		// The sprite covers the whole texture, with its pivot in the middle.
		FBProfile.Avatar = Sprite.Create (result.Texture, new Rect (0, 0, result.Texture.width, result.Texture.height), new Vector2 (0.5f, 0.5f));
		UserDataPartArrived ();
	}

	void FriendsCallback (IGraphResult result)
	{
		if (Failed (result))
			return;
		FBProfile.Friends = JsonUtility.FromJson<FriendsData> (result.RawResult).data;
		UserDataPartArrived ();
	}

	void ScoreCallback (IGraphResult result)
	{
		if (Failed (result))
			return;
		List<ScoreEntry> scores = JsonUtility.FromJson<ScoresData> (result.RawResult).data;
		// An empty data list gives score 0; otherwise the first entry's score is used.
		FBProfile.Score = scores.Count > 0 ? scores [0].score : 0;
		UserDataPartArrived ();
	}

	void UserDataPartArrived ()
	{
		userDataParts++;
		// Turns true on the fourth arrival, whatever order profile, picture, friends and score
		// come in.
		FbUserdata = userDataParts == 4;
	}

	public void FBShare ()
	{
		FB.ShareLink (new Uri (AppLinkUrl), ShareCallback);
	}

	void ShareCallback (IShareResult result)
	{
		if (Failed (result))
			return;
		AWSManager.UserData user = AWSManager.Instance.UserInfo;
		string today = Today ();
		user.Shares++;
		// The daily count goes up only when the last share was today: a share today on a count of
		// 2 gives 3, while on any other day the count starts again at 1.
		user.ShareDailyCount = user.LastShareDate == today ? user.ShareDailyCount + 1 : 1;
		user.LastShareDate = today;
		AWSManager.Instance.SaveOnCognito ();
	}

	public void FBInvite ()
	{
		FB.AppRequest ("Come and kick some zombies with me!", "Invite your friends", InviteCallback);
	}

	void InviteCallback (IAppRequestResult result)
	{
		if (Failed (result))
			return;
		AWSManager.UserData user = AWSManager.Instance.UserInfo;
		string today = Today ();
		user.Invites++;
		user.InviteDailyCount = user.LastInviteDate == today ? user.InviteDailyCount + 1 : 1;
		user.LastInviteDate = today;
		AWSManager.Instance.SaveOnCognito ();
	}

	static string Today ()
	{
		// The local date as yyyy-MM-dd, so the daily counts compare against the local calendar
		// day.
		return DateTime.Now.ToString ("yyyy-MM-dd");
	}

	// A cancelled or failed call is logged and counts nothing.
	static bool Failed (IResult result)
	{
		// Cancelled is checked before Error, so a cancelled call is logged only as cancelled.
		if (result.Cancelled)
		{
			Debug.Log ("Facebook: cancelled");
			return true;
		}
		if (!string.IsNullOrEmpty (result.Error))
		{
			Debug.LogError ("Facebook: " + result.Error);
			return true;
		}
		return false;
	}
}
