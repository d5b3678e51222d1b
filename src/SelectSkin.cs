/*
 * Skin picker. Start reapplies the saved "SkinPlayer" name by calling the matching SelectSkinN.
 * Each SelectSkinN stores the name, sets the protection-bar style through ManageBarraProt and
 * gives the player's Animator entry N−1 of ManageAnimatorSkins.animators on the object named
 * "Animators". It then disables button N and enables the other four, so the disabled button marks
 * the current skin. Skin 1 is free. Skin 2 needs an unlock flag set elsewhere and otherwise starts
 * a Facebook login. Skins 3 to 5 are bought with coins on first pick.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectSkin : MonoBehaviour {
	/// <summary>
	/// Btn1 to Btn5 pair with SelectSkin1 to SelectSkin5.
	/// </summary>
	public Button Btn1;
	public Button Btn2;
	public Button Btn3;
	public Button Btn4;
	public Button Btn5;

	void Start () {
		// A stored name that matches none of the five, such as an unset key, applies nothing and
		// leaves every button as set in the Inspector. Start needs ManageBarraProt.instance and
		// PlayerManager.instance to be set already.
		if (CryptoPlayerPrefs.GetString ("SkinPlayer") == "Default") 
		{
			SelectSkin1 ();
		}
		if (CryptoPlayerPrefs.GetString ("SkinPlayer") == "Facebook") 
		{
			SelectSkin2 ();
		}
		if (CryptoPlayerPrefs.GetString ("SkinPlayer") == "Street") 
		{
			SelectSkin3 ();
		}
		if (CryptoPlayerPrefs.GetString ("SkinPlayer") == "Lolaldinho") 
		{
			SelectSkin4 ();
		}
		if (CryptoPlayerPrefs.GetString ("SkinPlayer") == "Bulkk") 
		{
			SelectSkin5 ();
		}
	}

	void Update () 
	{
	
	}

	/// <summary>
	/// ShowSkins sets the Animator bool "ShowSkins" and activates the first child, and ExitSkins
	/// reverses both, so the panel must stay child 0.
	/// </summary>
	public void ShowSkins()
	{
		this.GetComponent<Animator> ().SetBool ("ShowSkins", true);
		this.transform.GetChild (0).gameObject.SetActive (true);
	}
	public void ExitSkins()
	{
		this.GetComponent<Animator> ().SetBool ("ShowSkins", false);
		this.transform.GetChild (0).gameObject.SetActive (false);
	}

	public void SelectSkin1()
	{
		CryptoPlayerPrefs.SetString ("SkinPlayer", "Default");
		ManageBarraProt.instance.UseDefaultProt ();
		// The array index is the skin number minus one, so reordering animators changes which
		// controller each skin gets. An active object named "Animators" must exist.
		PlayerManager.instance.GetComponent<Animator> ().runtimeAnimatorController = GameObject.Find ("Animators").GetComponent<ManageAnimatorSkins> ().animators [0].runtimeAnimatorController;
		Btn1.interactable = false;
		Btn2.interactable = true;
		Btn3.interactable = true;
		Btn4.interactable = true;
		Btn5.interactable = true;
	}
	public void SelectSkin2()
	{
		// If the skin is not unlocked, this only calls FBLogin and changes nothing here.
		if (CryptoPlayerPrefs.GetInt ("UnlockedSkinFacebook") == 1) 
		{
			CryptoPlayerPrefs.SetString ("SkinPlayer", "Facebook");
			ManageBarraProt.instance.UseDefaultProt ();
			PlayerManager.instance.GetComponent<Animator> ().runtimeAnimatorController = GameObject.Find ("Animators").GetComponent<ManageAnimatorSkins> ().animators [1].runtimeAnimatorController;
			Btn1.interactable = true;
			Btn2.interactable = false;
			Btn3.interactable = true;
			Btn4.interactable = true;
			Btn5.interactable = true;
		} 
		else
		{
			ServiceInit.instance.FBLogin ();
		}
	}
	public void SelectSkin3()
	{
		// First pick buys the skin. With 2000 or more coins it sets the unlock flag, applies the
		// skin and deducts 2000, so 2500 becomes 500. With fewer coins nothing changes.
		if (CryptoPlayerPrefs.GetInt ("UnlockedSkinStreet") == 0) {
			if (AWSManager.Instance.UserInfo.Coins >= 2000) {
				CryptoPlayerPrefs.SetInt ("UnlockedSkinStreet", 1);
				CryptoPlayerPrefs.SetString ("SkinPlayer", "Street");
				ManageBarraProt.instance.UseStreetProt ();
				PlayerManager.instance.GetComponent<Animator> ().runtimeAnimatorController = GameObject.Find ("Animators").GetComponent<ManageAnimatorSkins> ().animators [2].runtimeAnimatorController;

				AWSManager.Instance.UserInfo.Coins -= 2000;

				Btn1.interactable = true;
				Btn2.interactable = true;
				Btn3.interactable = false;
				Btn4.interactable = true;
				Btn5.interactable = true;
			}
		} else 
		{
			// Already unlocked: the skin is applied again without charge, and setting the flag to
			// 1 again has no effect.
			CryptoPlayerPrefs.SetInt ("UnlockedSkinStreet", 1);
			CryptoPlayerPrefs.SetString ("SkinPlayer", "Street");
			ManageBarraProt.instance.UseStreetProt ();
			PlayerManager.instance.GetComponent<Animator> ().runtimeAnimatorController = GameObject.Find ("Animators").GetComponent<ManageAnimatorSkins> ().animators [2].runtimeAnimatorController;
			Btn1.interactable = true;
			Btn2.interactable = true;
			Btn3.interactable = false;
			Btn4.interactable = true;
			Btn5.interactable = true;
		}
	}
	public void SelectSkin4()
	{
		// Same purchase pattern at 1500 coins, using the UseLonaldinhoProt bar style.
		if (CryptoPlayerPrefs.GetInt ("UnlockedSkinLolaldinho") == 0) 
		{
			if (AWSManager.Instance.UserInfo.Coins >= 1500) 
			{
				CryptoPlayerPrefs.SetInt ("UnlockedSkinLolaldinho", 1);
				CryptoPlayerPrefs.SetString ("SkinPlayer", "Lolaldinho");
				ManageBarraProt.instance.UseLonaldinhoProt ();
				PlayerManager.instance.GetComponent<Animator> ().runtimeAnimatorController = GameObject.Find ("Animators").GetComponent<ManageAnimatorSkins> ().animators [3].runtimeAnimatorController;

				AWSManager.Instance.UserInfo.Coins -= 1500;

				Btn1.interactable = true;
				Btn2.interactable = true;
				Btn3.interactable = true;
				Btn4.interactable = false;
				Btn5.interactable = true;
			}
		} 
		else 
		{
			CryptoPlayerPrefs.SetInt ("UnlockedSkinLolaldinho", 1);
			CryptoPlayerPrefs.SetString ("SkinPlayer", "Lolaldinho");
			ManageBarraProt.instance.UseLonaldinhoProt ();
			PlayerManager.instance.GetComponent<Animator> ().runtimeAnimatorController = GameObject.Find ("Animators").GetComponent<ManageAnimatorSkins> ().animators [3].runtimeAnimatorController;
			Btn1.interactable = true;
			Btn2.interactable = true;
			Btn3.interactable = true;
			Btn4.interactable = false;
			Btn5.interactable = true;
		}
	}
	public void SelectSkin5()
	{
		// Same purchase pattern at 1000 coins. Like skins 1 and 2, it uses the default protection
		// bar.
		if (CryptoPlayerPrefs.GetInt ("UnlockedSkinBulkk") == 0) 
		{
			if (AWSManager.Instance.UserInfo.Coins >= 1000) 
			{
				CryptoPlayerPrefs.SetInt ("UnlockedSkinBulkk", 1);
				CryptoPlayerPrefs.SetString ("SkinPlayer", "Bulkk");
				ManageBarraProt.instance.UseDefaultProt ();
				PlayerManager.instance.GetComponent<Animator> ().runtimeAnimatorController = GameObject.Find ("Animators").GetComponent<ManageAnimatorSkins> ().animators [4].runtimeAnimatorController;

				AWSManager.Instance.UserInfo.Coins -= 1000;

				Btn1.interactable = true;
				Btn2.interactable = true;
				Btn3.interactable = true;
				Btn4.interactable = true;
				Btn5.interactable = false;
			}
		} 
		else 
		{
			CryptoPlayerPrefs.SetInt ("UnlockedSkinBulkk", 1);
			CryptoPlayerPrefs.SetString ("SkinPlayer", "Bulkk");
			ManageBarraProt.instance.UseDefaultProt ();
			PlayerManager.instance.GetComponent<Animator> ().runtimeAnimatorController = GameObject.Find ("Animators").GetComponent<ManageAnimatorSkins> ().animators [4].runtimeAnimatorController;
			Btn1.interactable = true;
			Btn2.interactable = true;
			Btn3.interactable = true;
			Btn4.interactable = true;
			Btn5.interactable = false;
		}
	}
}
