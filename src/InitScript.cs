using UnityEngine;
using System;
using UnityEngine.Advertisements;

/// <summary>
/// One in each level scene: the pause flag, the lives, the info panels moved in and out of view,
/// and the rewarded ad that revives the player.
/// </summary>
public class InitScript : MonoBehaviour {

	public static InitScript Instance;

	public bool gamepaused;

	public GameObject InfosMenu;
	public GameObject InfosGame;
	public GameObject InfosPowerUps;

	const int MaxLife = 5;
	const int MinutesPerLife = 30;
	// The screen is 14.4 units high, so a panel moved by this much leaves or enters the view.
	const float PanelHeight = 14.4f;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// The count kept is the number of lives missing, so a new player (no key, 0) has all 5. One
	/// comes back each half hour since "LifeClock", which is moved on by the time used up.
	/// </summary>
	public int GetLife () {
		int missing = CryptoPlayerPrefs.GetInt ("LifeMissing");
		if (missing > 0) {
			DateTime clock = new DateTime (long.Parse (CryptoPlayerPrefs.GetString ("LifeClock")), DateTimeKind.Utc);
			int back = (int)((DateTime.UtcNow - clock).TotalMinutes / MinutesPerLife);
			if (back > 0) {
				missing = Math.Max (0, missing - back);
				CryptoPlayerPrefs.SetInt ("LifeMissing", missing);
				CryptoPlayerPrefs.SetString ("LifeClock", clock.AddMinutes (back * MinutesPerLife).Ticks.ToString ());
			}
		}
		return MaxLife - missing;
	}

	public void SpendLife (int n) {
		// The clock starts when the first life goes missing.
		if (GetLife () == MaxLife) {
			CryptoPlayerPrefs.SetString ("LifeClock", DateTime.UtcNow.Ticks.ToString ());
		}
		CryptoPlayerPrefs.SetInt ("LifeMissing", CryptoPlayerPrefs.GetInt ("LifeMissing") + n);
	}

	public void moveUpInfos () {
		LeanTween.moveLocal (InfosMenu, InfosMenu.transform.localPosition + Vector3.up * PanelHeight, 0.5f);
	}

	/// <summary>
	/// The in-game panel starts out of view above.
	/// </summary>
	public void movedownInfosGame () {
		LeanTween.moveLocal (InfosGame, InfosGame.transform.localPosition - Vector3.up * PanelHeight, 0.5f);
	}

	public void moveUpInfosPowerUps () {
		LeanTween.moveLocal (InfosPowerUps, InfosPowerUps.transform.localPosition + Vector3.up * PanelHeight, 0.5f);
	}

	public void ShowRewardedAdHP () {
		Advertisement.Show ("rewardedVideoZone", new ShowOptions { resultCallback = HandleShowResultHP });
	}

	/// <summary>
	/// A finished ad fills the player's HP and revives; a skipped or failed one ends the level.
	/// </summary>
	void HandleShowResultHP (ShowResult result) {
		if (result == ShowResult.Finished) {
			PlayerManager.instance.playerHp.valueCurrent = PlayerManager.instance.playerHp.valueMax;
			PlayerManager.instance.callRevive ();
		} else {
			PlayerManager.instance.RemoveShowRevive ();
		}
	}
}
