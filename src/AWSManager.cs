/*
 * Keeps the player's account values in CryptoPlayerPrefs and mirrors them to two Cognito Sync
 * datasets opened in Awake. Instance creates the object on first use and keeps it across scenes;
 * because Awake runs inside AddComponent, the datasets exist before Instance returns.
 * SaveOnCognito saves locally, copies every key into "UserInfo" and syncs, and a successful sync
 * copies the cloud records back over the device's and lets ProgressAux reload its levels. SyncData
 * also syncs "Consumables", and after that sync ends, whether it succeeded or failed, any loggedIn
 * screen is redrawn from the Consumables list.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using Amazon;
using Amazon.CognitoIdentity;
using Amazon.CognitoSync.SyncManager;

/// <summary>
/// The player's account: UserInfo kept on the device and, once logged in, in the Cognito dataset
/// "UserInfo"; the consumables to buy come from the dataset "Consumables". Made when first asked
/// for and kept across scenes.
/// </summary>
public class AWSManager : MonoBehaviour {

	/// <summary>
	/// One record of the Consumables dataset: its key becomes Name and its value is parsed as an
	/// int, so a value "50" gives Value 50.
	/// </summary>
	public class Consumable
	{
		public string Name;
		public int Value;
	}

	/// <summary>
	/// Every value reads and writes CryptoPlayerPrefs under its own name, so it is there at the next
	/// start once saved.
	/// </summary>
	public class UserData
	{
		/// <summary>
		/// PutInto and TakeFrom go only through these lists, so a key missing from them is neither
		/// uploaded nor taken back; the ints travel as decimal strings.
		/// </summary>
		static readonly string[] IntKeys = { "Coins", "Score", "Shares", "Invites", "ShareDailyCount", "InviteDailyCount", "PlayCount" };
		static readonly string[] StringKeys = { "FBId", "Progress", "LastShareDate", "LastInviteDate" };

		public string FBId { get { return CryptoPlayerPrefs.GetString ("FBId"); } set { CryptoPlayerPrefs.SetString ("FBId", value); } }
		public int Coins { get { return CryptoPlayerPrefs.GetInt ("Coins"); } set { CryptoPlayerPrefs.SetInt ("Coins", value); } }
		public int Score { get { return CryptoPlayerPrefs.GetInt ("Score"); } set { CryptoPlayerPrefs.SetInt ("Score", value); } }
		public int Shares { get { return CryptoPlayerPrefs.GetInt ("Shares"); } set { CryptoPlayerPrefs.SetInt ("Shares", value); } }
		public int Invites { get { return CryptoPlayerPrefs.GetInt ("Invites"); } set { CryptoPlayerPrefs.SetInt ("Invites", value); } }
		public int ShareDailyCount { get { return CryptoPlayerPrefs.GetInt ("ShareDailyCount"); } set { CryptoPlayerPrefs.SetInt ("ShareDailyCount", value); } }
		public int InviteDailyCount { get { return CryptoPlayerPrefs.GetInt ("InviteDailyCount"); } set { CryptoPlayerPrefs.SetInt ("InviteDailyCount", value); } }
		public string LastShareDate { get { return CryptoPlayerPrefs.GetString ("LastShareDate"); } set { CryptoPlayerPrefs.SetString ("LastShareDate", value); } }
		public string LastInviteDate { get { return CryptoPlayerPrefs.GetString ("LastInviteDate"); } set { CryptoPlayerPrefs.SetString ("LastInviteDate", value); } }
		// The same count StartGame adds to at each level start.
		public int PlayCount { get { return CryptoPlayerPrefs.GetInt ("PlayCount"); } set { CryptoPlayerPrefs.SetInt ("PlayCount", value); } }

		// The next level to play; a new player starts at level 1.
		public string Progress
		{
			get
			{
				string progress = CryptoPlayerPrefs.GetString ("Progress");
				// An empty stored string reads as "1"; any other value, e.g. "7", is returned
				// unchanged.
				return progress == "" ? "1" : progress;
			}
			set { CryptoPlayerPrefs.SetString ("Progress", value); }
		}

		public void PutInto (Dataset dataset)
		{
			foreach (string key in IntKeys)
				dataset.Put (key, CryptoPlayerPrefs.GetInt (key).ToString ());
			foreach (string key in StringKeys)
				dataset.Put (key, CryptoPlayerPrefs.GetString (key));
		}

		/// <summary>
		/// Records whose key is in neither list are skipped, and an int key's value goes through
		/// Convert.ToInt32, so "250" is stored as 250.
		/// </summary>
		public void TakeFrom (IDictionary<string, string> records)
		{
			foreach (KeyValuePair<string, string> record in records)
			{
				if (Array.IndexOf (IntKeys, record.Key) >= 0)
					CryptoPlayerPrefs.SetInt (record.Key, Convert.ToInt32 (record.Value));
				else if (Array.IndexOf (StringKeys, record.Key) >= 0)
					CryptoPlayerPrefs.SetString (record.Key, record.Value);
			}
		}
	}

	const string IdentityPoolId = "us-east-1:3b6f2c1e-8d4a-4f57-9c2e-5a1d7e0b9f43";

	static AWSManager instance;

	public static AWSManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GameObject ("AWSManager").AddComponent<AWSManager> ();
				DontDestroyOnLoad (instance.gameObject);
			}
			return instance;
		}
	}

	public UserData UserInfo = new UserData ();
	public CognitoAWSCredentials Credentials;
	public List<Consumable> Consumables = new List<Consumable> ();
	/// <summary>
	/// True when the last successful consumables sync brought at least one record.
	/// </summary>
	public bool AppHasConsumables;
	/// <summary>
	/// Set by SyncData and cleared when the consumables sync ends, whether it succeeded or not;
	/// SaveOnCognito doesn't touch it.
	/// </summary>
	public bool AWSSyncingConsumables;

	Dataset userInfoDataset;
	Dataset consumablesDataset;

	void Awake ()
	{
		Credentials = new CognitoAWSCredentials (IdentityPoolId, RegionEndpoint.USEast1);
		// Adding the Facebook login changes the identity: the player's data is synced then.
		Credentials.IdentityChangedEvent += (sender, e) => SyncData ();

		CognitoSyncManager syncManager = new CognitoSyncManager (Credentials, RegionEndpoint.USEast1);
		userInfoDataset = syncManager.OpenOrCreateDataset ("UserInfo");
		userInfoDataset.OnSyncSuccess += UserInfoSyncSuccess;
		userInfoDataset.OnSyncFailure += UserInfoSyncFailure;
		consumablesDataset = syncManager.OpenOrCreateDataset ("Consumables");
		consumablesDataset.OnSyncSuccess += ConsumablesSyncSuccess;
		consumablesDataset.OnSyncFailure += ConsumablesSyncFailure;
	}

	public void SaveOffLine ()
	{
		CryptoPlayerPrefs.Save ();
	}

	public void SaveOnCognito ()
	{
		SaveOffLine ();
		// The local save comes first, and every key is written into the dataset before the sync
		// starts, so the upload carries the values just set.
		UserInfo.PutInto (userInfoDataset);
		userInfoDataset.SynchronizeAsync ();
	}

	public void SyncData ()
	{
		AWSSyncingConsumables = true;
		userInfoDataset.SynchronizeAsync ();
		consumablesDataset.SynchronizeAsync ();
	}

	public void SetScore (int score)
	{
		UserInfo.Score = score;
		SaveOnCognito ();
	}

	void UserInfoSyncSuccess (object sender, SyncSuccessEventArgs e)
	{
		// The cloud's records win over the device's.
		UserInfo.TakeFrom (userInfoDataset.GetAll ());
		// Saved straight away so that the merged values also survive a restart.
		SaveOffLine ();
		HideLoading ();

		// Of the scenes that Scenes builds, only Map has a ProgressAux; elsewhere the lookup finds
		// nothing and nothing is reloaded.
		ProgressAux progress = FindObjectOfType<ProgressAux> ();
		if (progress != null)
			progress.LoadLevelsAfterLogin ();
	}

	void UserInfoSyncFailure (object sender, SyncFailureEventArgs e)
	{
		Debug.LogError ("Cognito sync failed: " + e.Exception.Message);
		HideLoading ();
	}

	void ConsumablesSyncSuccess (object sender, SyncSuccessEventArgs e)
	{
		// A new list replaces the old one, built from every record; anyone holding the old list
		// keeps the old entries.
		Consumables = new List<Consumable> ();
		foreach (KeyValuePair<string, string> record in consumablesDataset.GetAll ())
			Consumables.Add (new Consumable { Name = record.Key, Value = Convert.ToInt32 (record.Value) });
		AppHasConsumables = Consumables.Count > 0;
		ConsumablesSyncEnded ();
	}

	void ConsumablesSyncFailure (object sender, SyncFailureEventArgs e)
	{
		Debug.LogError ("Cognito consumables sync failed: " + e.Exception.Message);
		ConsumablesSyncEnded ();
	}

	void ConsumablesSyncEnded ()
	{
		AWSSyncingConsumables = false;
		// Only LoggedInScene has a loggedIn component; in any other scene the render is skipped.
		loggedIn screen = FindObjectOfType<loggedIn> ();
		if (screen != null)
			screen.RenderConsumablesToBuy (Consumables);
	}

	// The win code shows "Loading" while it saves to Cognito.
	void HideLoading ()
	{
		GameObject loading = GameObject.Find ("Loading");
		if (loading != null)
			loading.GetComponent<Image> ().enabled = false;
	}
}
