/*
 * Stores the chosen player look under "PlayerSelected". When the "Money" value reaches the price
 * (10, 20 or 30), it subtracts that price from CoinsCounter.instance.coins. The selection is
 * written whether or not the price check passes. Fire goes through CryptoPlayerPrefs, while the
 * others use plain PlayerPrefs.
 */
using UnityEngine;

public class BuySkinPlayer : MonoBehaviour {

	void Start () 
	{
	}
	
	void Update () {
	
	}

	public void BuyPlayerFire()
	{
		if (CryptoPlayerPrefs.GetInt ("Money") >= 10) 
		{
			CoinsCounter.instance.coins -= 10;
		}
		CryptoPlayerPrefs.SetString ("PlayerSelected", "Fire");
	}
	public void BuyPlayerIce()
	{
		if (PlayerPrefs.GetInt ("Money") >= 20) 
		{
			CoinsCounter.instance.coins -= 20;
		}
		PlayerPrefs.SetString ("PlayerSelected", "Ice");
	}
	public void BuyPlayerGreen()
	{
		if (PlayerPrefs.GetInt ("Money") >= 30) 
		{
			CoinsCounter.instance.coins -= 30;
		}
		PlayerPrefs.SetString ("PlayerSelected", "Green");
	}
	public void BuyPlayerNormal()
	{
		PlayerPrefs.SetString ("PlayerSelected", "Normal");
	}
}
