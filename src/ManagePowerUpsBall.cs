using UnityEngine;
using System.Collections;

public class ManagePowerUpsBall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// A fire ball is used only while one is in stock, neither fire nor ice child is already on,
	/// the game has started and is not paused; each use takes one from the stock.
	/// </summary>
	public void UnLockFireBall(){
		if (CryptoPlayerPrefs.GetInt ("SkinBallFire") > 0 && !PlayerManager.instance.ball.transform.GetChild (0).gameObject.activeSelf && !PlayerManager.instance.ball.transform.GetChild (1).gameObject.activeSelf && PlayerManager.instance.gameStartedAux && !InitScript.Instance.gamepaused) {
			PlayerManager.instance.ball.transform.GetChild (0).gameObject.SetActive (true);
			CryptoPlayerPrefs.SetInt ("SkinBallFire", CryptoPlayerPrefs.GetInt ("SkinBallFire") - 1);
		}
	}
	public void UnLockIceBall(){
		if (CryptoPlayerPrefs.GetInt ("SkinBallIce") > 0 && !PlayerManager.instance.ball.transform.GetChild (0).gameObject.activeSelf && !PlayerManager.instance.ball.transform.GetChild (1).gameObject.activeSelf && PlayerManager.instance.gameStartedAux && !InitScript.Instance.gamepaused) {
			PlayerManager.instance.ball.transform.GetChild (1).gameObject.SetActive (true);
			CryptoPlayerPrefs.SetInt ("SkinBallIce", CryptoPlayerPrefs.GetInt ("SkinBallIce") - 1);
		}
	}
	/// <summary>
	/// Hides the player and ball, plays the tornado, and takes one from the stock; removetornado
	/// puts them back. No other is taken while one is on.
	/// </summary>
	public void UseTornado(){
		if (CryptoPlayerPrefs.GetInt ("Tornado") > 0 && !PlayerManager.instance.usingTornado && PlayerManager.instance.gameStartedAux && !InitScript.Instance.gamepaused) {
			LeanTween.alpha (PlayerManager.instance.gameObject, 0, 0.1f);
			PlayerManager.instance.usingTornado = true;
			PlayerManager.instance.ball.SetActive (false);

			// The ball is moved while it is inactive, so it comes back at this point.
			PlayerManager.instance.ball.transform.position = new Vector2 (0, -5);
			PlayerManager.instance.transform.GetChild (1).gameObject.SetActive (true);
			AudioManager.AudioGeneral.TornadoPlay ();
			CryptoPlayerPrefs.SetInt ("Tornado", CryptoPlayerPrefs.GetInt ("Tornado") - 1);
			StartCoroutine (removetornado ());
		}
	}
	/// <summary>
	/// Fires 4 tornado balls 0.2 s apart, turning left and right in turn, then restores the player
	/// after another 0.5 s: about 1.3 s in all.
	/// </summary>
	public IEnumerator removetornado(){

		for (int i = 0; i < 4; i++) {
			GameObject Ball = Resources.Load ("Skins/Ball/Ball_NormalTornado") as GameObject;
			GameObject ballAux = Instantiate (Ball, new Vector3 (0, -4, 0), Quaternion.identity) as GameObject;
			// nextLeft keeps its value between tornados, so the next one goes on with the left
			// and right order.
			if (!nextLeft) {
				nextLeft = true;
				ballAux.GetComponent <Rigidbody2D> ().AddForce (new Vector2 (2000, 100));

			} else {
				ballAux.GetComponent <Rigidbody2D> ().AddForce (new Vector2 (-2000, 100));
				nextLeft = false;

			}
			yield return new WaitForSeconds (0.2f);
		}
		yield return new WaitForSeconds (0.5f);

		PlayerManager.instance.usingTornado = false;
		PlayerManager.instance.ball.SetActive (true);
		LeanTween.alpha (PlayerManager.instance.gameObject, 1, 0.1f);
		PlayerManager.instance.transform.GetChild (1).gameObject.SetActive (false);
	}
	private bool nextLeft;

}
