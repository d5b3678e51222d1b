/*
 * Runs a boss fight in a 2D level. Appear slides and fades the boss in, marks the player as
 * fighting a boss and starts an entrance coroutine, which ends by starting the bomb-throw
 * coroutine; SendBomb starts that throw coroutine directly. Each throw hides the player's ball,
 * moves the player and the detection objects to fixed local x positions, then spawns a bomb above
 * the boss and hands it to PlayerManager. wonlevel and gameoveraux end the fight: they credit the
 * stored "MoneyAux" amount to the user's coins and show the endgame panel, with separate texts for
 * the "mission" scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class ManageZombie4 : MonoBehaviour {

		/// <summary>
		/// Assigned in Start, so it stays null until this component has started, and the last
		/// instance to start wins.
		/// </summary>
		public static ManageZombie4 instance;
		public GameObject Bomb;
		public GameObject player;
		public GameObject staticplayer;

		public GameObject detectleft;
		public GameObject detectright;
		/// <summary>
		/// Rises by 100 on every ManageBegin run, so a starting value of 500 reads 600 after the
		/// first throw.
		/// </summary>
		public float bombforce;
		public float HP;

		void Start () 
		{
				instance = this;	
		}

		void Update ()
		{			
		}

		public void Appear()
		{
				InitScript.Instance.moveUpInfosPowerUps();
				GetComponent<Animator>().enabled = true;

				// These tweens run alongside ManageBegin1, which LeanTween does not wait for: the
				// boss reaches local x 10.1 and full opacity after 1 second.
				LeanTween.moveLocalX(gameObject,10.1f,1f);
				PlayerManager.instance.gameObject.GetComponent<SpriteRenderer>().flipX = false;
				PlayerManager.instance.FightingBoss = true;
				LeanTween.alpha(gameObject,1f,1f);
				StartCoroutine(ManageBegin1());	
		}	

		public void SendBomb()
		{
				StartCoroutine(ManageBegin());	
		}

		/// <summary>
		/// Timeline: 1 s, then the entrance sound; 1 s, then the roar; then waits of 0.05, 0.8,
		/// 0.05 and 0.6 s. ManageBegin therefore starts 3.5 s after Appear.
		/// </summary>
		public IEnumerator ManageBegin1()
		{
				// The ball's collider, renderer and object are all switched off, so it can neither
				// hit nor be seen during the sequence.
				PlayerManager.instance.ball.GetComponent<CircleCollider2D>().enabled = false;
				PlayerManager.instance.ball.GetComponent<SpriteRenderer>().enabled = false;
				PlayerManager.instance.ball.SetActive(false);
				// Neither coroutine fades detectleft back in; only detectright is restored at the
				// end.
				LeanTween.alpha(detectleft,0f,0.1f);
				LeanTween.alpha(detectright,0f,0.1f);
				yield return new WaitForSeconds(1f);
				AudioManager.AudioGeneral.BossEntrancePlay();
				yield return new WaitForSeconds(1f);
				GetComponent<Animator>().SetBool("roar",true);
				yield return new WaitForSeconds(.05f);
				transform.GetChild(0).gameObject.SetActive(true);
				AudioManager.AudioGeneral.BombthrowPlay();
				player.GetComponent<Animator>().SetBool("Throw",true);
				GetComponent<Animator>().SetBool("roar",false);
				LeanTween.moveLocalX(player,-11.2f,1f);
				LeanTween.moveLocalX(staticplayer,-11.2f,1f);
				// detectright moves in 0.1 s while the others take 1 s, so it reaches -9.5 well
				// ahead of the player.
				LeanTween.moveLocalX(detectright,-9.5f,.1f);
				LeanTween.moveLocalX(detectleft,-12.3f,1f);
				yield return new WaitForSeconds(.8f);
				player.GetComponent<Animator>().SetBool("Throw2",true);
				player.GetComponent<Animator>().SetBool("Throw",false);
				// Captured 0.8 s into the 1-second player move started above.
				PlayerManager.instance.groundPos = PlayerManager.instance.transform.position;			
				yield return new WaitForSeconds(.05f);
				player.GetComponent<Animator>().SetBool("Throw2",false);				
				yield return new WaitForSeconds(.6f);
				// StartCoroutine runs ManageBegin up to its first wait before the next line
				// executes, so its fade-outs are queued before detectright is faded back in here.
				StartCoroutine(ManageBegin());	
				transform.GetChild(0).gameObject.SetActive(false);
				LeanTween.alpha(detectright,1f,.1f);				
		}	

		/// <summary>
		/// Timeline: 1 s, then the moves; 1.2 s, then the throw animation; 0.6 s, then the bomb
		/// spawns (2.8 s in); 0.6 s more before the bomb is handed over.
		/// </summary>
		public IEnumerator ManageBegin()
		{
				PlayerManager.instance.ball.GetComponent<CircleCollider2D>().enabled = false;
				PlayerManager.instance.ball.GetComponent<SpriteRenderer>().enabled = false;
				PlayerManager.instance.ball.SetActive(false);
				LeanTween.alpha(detectleft,0f,0.1f);
				LeanTween.alpha(detectright,0f,0.1f);
				yield return new WaitForSeconds(1f);				
				LeanTween.moveLocalX(player,-11.2f,1f);
				LeanTween.moveLocalX(staticplayer,-11.2f,1f);
				LeanTween.moveLocalX(detectright,-9.5f,.1f);
				LeanTween.moveLocalX(detectleft,-12.3f,1f);
				yield return new WaitForSeconds(1.2f);
				// Taken 1.2 s after the 1-second player tween starts, so the move has finished.
				PlayerManager.instance.groundPos = PlayerManager.instance.transform.position;
							
				AudioManager.AudioGeneral.BombthrowPlay();
				GetComponent<Animator>().SetBool("Send",true);									
				yield return new WaitForSeconds(.6f);												
				// The prefab is loaded by name on every throw and must sit under a Resources
				// folder, or Instantiate receives null and throws.
				GameObject BombAux = Resources.Load("Boss1Bomb") as GameObject;
				bombforce = bombforce+100;	
				// Spawned one unit above the boss with no rotation: a boss at (10.1, 2, 0) gives
				// (10.1, 3, 0).
				GameObject bombaux2 = Instantiate (BombAux, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + 1, gameObject.transform.position.z), Quaternion.identity) as GameObject;
				yield return new WaitForSeconds(.6f);	
				GetComponent<Animator>().SetBool("Send",false);		
				// PlayerManager receives the bomb only after the extra 0.6 s wait.
				PlayerManager.instance.bossbomb = bombaux2;
				LeanTween.alpha(detectright,1f,.1f);		
		}	


		/// <summary>
		/// Any scene other than "mission" must be named as an integer, or Convert.ToInt32 throws a
		/// FormatException.
		/// </summary>
		public void wonlevel()
		{		
				// A numbered level is completed on the map; the "mission" scene has no number and
				// is handled by name in the coroutine.
				if (Application.loadedLevelName != "mission")
						LevelsMap.CompleteLevel(Convert.ToInt32(Application.loadedLevelName));
				GameManager.Instance.GameOver = true;
				StartCoroutine (wonlevelRout ());
				// The boss sprite is hidden at once, while the coroutine waits 2 s before showing
				// the result.
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
		}


		private IEnumerator wonlevelRout()
		{

				if (Application.loadedLevelName == "mission") {
						InitScript.Instance.moveUpInfosPowerUps();
						AudioManager.AudioGeneral.WinPlay();
						yield return new WaitForSeconds (2f);
						// MoneyAux is doubled and saved before it is displayed and credited, so
						// 150 becomes 300 in both places.
						CryptoPlayerPrefs.SetInt ("MoneyAux", CryptoPlayerPrefs.GetInt ("MoneyAux") * 2);
						GameManager.Instance.endgame.transform.GetChild (1).GetComponent<Text> ().text = "Mission Owned";
						GameManager.Instance.endgame.transform.GetChild (2).GetComponent<Text> ().text = CryptoPlayerPrefs.GetInt ("MoneyAux").ToString ();
						AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt ("MoneyAux");
						GameManager.Instance.endgame.SetActive (true);
						Debug.Log ("WOn Level");

				} else {
						GameManager.Instance.GameOver = true;
						InitScript.Instance.moveUpInfosPowerUps();
						PlayerManager.instance.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
						PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
						PlayerManager.instance.detectLeft.GetComponent<SpriteRenderer> ().enabled = false;
						PlayerManager.instance.detectRight.GetComponent<SpriteRenderer> ().enabled = false;
						AudioManager.AudioGeneral.WinPlay();
						yield return new WaitForSeconds (2f);
						GameManager.Instance.endgame.transform.GetChild (1).GetComponent<Text> ().text = "Level Owned";
						// Outside missions the amount is credited undoubled.
						AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt ("MoneyAux");
						GameManager.Instance.endgame.transform.GetChild (2).GetComponent<Text> ().text = CryptoPlayerPrefs.GetInt ("MoneyAux").ToString ();
						// Progress stores the next level number as text: scene "7" saves "8".
						int numberLevel = Convert.ToInt32 (Application.loadedLevelName);
						numberLevel++;
						AWSManager.Instance.UserInfo.Progress = numberLevel.ToString ();
						// A logged-in player saves on Cognito behind the "Loading" image, which
						// must exist in the scene or Find returns null; others save offline. Both
						// branches show the end screen.
						if (FBManager.Instance.IsLoggedIn) {
								GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
								AWSManager.Instance.SaveOnCognito ();
								GameManager.Instance.endgame.SetActive (true);
						} else {
								AWSManager.Instance.SaveOffLine ();
								GameManager.Instance.endgame.SetActive (true);
						}
						Debug.Log ("WOn Level");
				}

		}

/// <summary>
/// Gives callers that cannot start coroutines themselves a plain method to call.
/// </summary>
public void gameoveraux()
{
		StartCoroutine(gameover());	
}

public IEnumerator gameover()
{
						// Collisions between physics layers 8 and 10 are switched off globally.
						// The ball is made kinematic with zero velocity so it stops where it is.
						Physics2D.IgnoreLayerCollision(8, 10, true);
						PlayerManager.instance.ball.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
						PlayerManager.instance.ball.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
						PlayerManager.instance.ball.gameObject.GetComponent<SpriteRenderer>().enabled = false;
						GameManager.Instance.GameOver = true;
						// Only direct children of the canvas are checked, and they are matched by
						// the exact clone name.
						foreach (Transform t in GameManager.Instance.canvas.transform)
						{
			if (t.name == "enemybar(Clone)")
			{
				t.gameObject.SetActive(false);
			}		
		}
		if (Application.loadedLevelName == "mission") {
						InitScript.Instance.moveUpInfosPowerUps();
						GameManager.Instance.endgame.transform.GetChild (2).GetComponent<Text> ().text = CryptoPlayerPrefs.GetInt ("MoneyAux").ToString ();	
						AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt ("MoneyAux");
						GameManager.Instance.endgame.transform.GetChild (1).GetComponent<Text> ().text = "Mission Failed";
						// On failure the button at endgame child 4 is made non-interactable.
						GameManager.Instance.endgame.transform.GetChild (4).GetComponent<Button> ().interactable = false;
						PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
						PlayerManager.instance.detectLeft.GetComponent<SpriteRenderer> ().enabled = false;
						PlayerManager.instance.detectRight.GetComponent<SpriteRenderer> ().enabled = false;					

				} else {
						GameManager.Instance.endgame.transform.GetChild (2).GetComponent<Text> ().text = CryptoPlayerPrefs.GetInt ("MoneyAux").ToString ();	
						AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt ("MoneyAux");
						GameManager.Instance.endgame.transform.GetChild (1).GetComponent<Text> ().text = "Level Failed";
						GameManager.Instance.endgame.transform.GetChild (4).GetComponent<Button> ().interactable = false;
				}
						PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
						PlayerManager.instance.detectLeft.GetComponent<SpriteRenderer> ().enabled = false;
						PlayerManager.instance.detectRight.GetComponent<SpriteRenderer> ().enabled = false;					
						InitScript.Instance.moveUpInfosPowerUps();						
						// Coins are credited right away, but the endgame panel appears only after
						// one more second.
						yield return new WaitForSeconds(1f);					
						GameManager.Instance.endgame.SetActive(true);								
}
}
