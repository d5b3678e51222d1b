/*
 * Each frame writes the stored count of one consumable into ballsTxt, chosen by the GameObject's
 * name: "FireBall", "IceBall", "Dinamite" or "Tornado". Any other name leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class BallsCounter : MonoBehaviour {

	public Text ballsTxt;

	void Start () {
	
	}

	void Update () {
		if (this.gameObject.name == "FireBall") {
			ballsTxt.text = CryptoPlayerPrefs.GetInt ("SkinBallFire").ToString ();
		}
		if (this.gameObject.name == "IceBall") {
			ballsTxt.text = CryptoPlayerPrefs.GetInt ("SkinBallIce").ToString ();
		}
		if (this.gameObject.name == "Dinamite") {
			ballsTxt.text = CryptoPlayerPrefs.GetInt ("Dinamite").ToString ();
		}
		if (this.gameObject.name == "Tornado") {
			ballsTxt.text = CryptoPlayerPrefs.GetInt ("Tornado").ToString ();
		}
	}
}
