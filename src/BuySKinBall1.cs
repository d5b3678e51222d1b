/*
 * Shop buttons that spend coins from AWSManager's user record to add one unit to a consumable
 * count kept in CryptoPlayerPrefs, under the same keys BallsCounter displays. Each purchase checks
 * the balance, increments the count, deducts the price and then calls SaveOffLine. With too few
 * coins nothing happens. Prices are 100 for fire, 100 for ice, 300 for tornado and 500 for
 * dinamite.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuySKinBall1 : MonoBehaviour 
{
	void Start () 
	{

	}
	
	void Update () 
	{

	}

	public void BuyBallFire()
	{
		// A balance equal to the price is enough: 100 coins buys one fire ball and leaves 0.
		if (AWSManager.Instance.UserInfo.Coins >= 100) {
			CryptoPlayerPrefs.SetInt ("SkinBallFire", CryptoPlayerPrefs.GetInt ("SkinBallFire") + 1);
			AWSManager.Instance.UserInfo.Coins -= 100;
			AWSManager.Instance.SaveOffLine ();
		}
	}
	public void BuyBallIce()
	{
		if (AWSManager.Instance.UserInfo.Coins >= 100) {
			CryptoPlayerPrefs.SetInt ("SkinBallIce", CryptoPlayerPrefs.GetInt ("SkinBallIce") + 1);
			AWSManager.Instance.UserInfo.Coins -= 100;
			AWSManager.Instance.SaveOffLine ();
		}
	}
	public void BuyDinamite()
	{
		if (AWSManager.Instance.UserInfo.Coins >= 500) {
			CryptoPlayerPrefs.SetInt ("Dinamite", CryptoPlayerPrefs.GetInt ("Dinamite") + 1);
			AWSManager.Instance.UserInfo.Coins -= 500;
			AWSManager.Instance.SaveOffLine ();
		}
	}
	public void BuyTornado()
	{
		if (AWSManager.Instance.UserInfo.Coins >= 300) {
			CryptoPlayerPrefs.SetInt ("Tornado", CryptoPlayerPrefs.GetInt ("Tornado") + 1);
			AWSManager.Instance.UserInfo.Coins -= 300;
			AWSManager.Instance.SaveOffLine ();
		}
	}
}
