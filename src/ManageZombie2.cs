/*
 * Runs one zombie enemy. While GameManager.Instance.canWalk is true, it walks toward the "Player"
 * object and stops within 3 units. Each time canHit allows, it starts AttackRout, which takes 20
 * from the player's health. Hits from a ball cost it one HP, knock it back and bounce the ball,
 * and fire or ice on the ball add burning or area slowing. When the player reaches zero health, it
 * opens the revive window (once, if a rewarded ad is ready) or runs gameover. A kill adds to the
 * "MoneyAux" tally, and the kill of the last zombie runs wonlevel, which pays that tally into
 * AWSManager's user coins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System;
using UnityEngine.Advertisements;
using ZKWCryptoPlayerPrefs;

public class ManageZombie2 : MonoBehaviour
{

	/// <summary>
	/// The zombie's own health bar: each ball hit takes one from valueCurrent, and zero or less
	/// marks the zombie dead.
	/// </summary>
	public EnergyBar HP;
	public GameObject Hero;
	/// <summary>
	/// Set when HP runs out. It stops movement, attacks and roars, and removeFire reads it so a
	/// dead zombie's collider and animator stay off.
	/// </summary>
	public bool dead;
	private bool attack;
	private bool gonearIchigo;
	private bool colliding;
	/// <summary>
	/// Fixed in Start from which side of the hero the zombie spawned on. It is not updated while
	/// walking, yet it picks the knockback and rotation direction on every hit.
	/// </summary>
	public bool flipx;
	public SpriteRenderer shield;
	public float hp;
	public Text txt;
	private GameObject FBaux;
	public GameObject capacete;
	/// <summary>
	/// World units per second used by Translate in Update. Fire and ice set it to 0, and their
	/// coroutines later set it to 2, overwriting any inspector value.
	/// </summary>
	public float speed;
	/// <summary>
	/// Looked up by name in Start. Its Animator bool "ShowSkins" is what shows the revive offer.
	/// </summary>
	public GameObject reviveWindow;

	/// <summary>
	/// Cleared before AttackRout starts and set again at its end, so one zombie bites at most once
	/// every 2 seconds.
	/// </summary>
	public bool canHit;

	public bool isLastZombie;

	// Use this for initialization
	void Start ()
	{
		
		// GameObject.Find only returns active objects, so the revive window and the "Player"
		// object must be active when Start runs.
		reviveWindow = GameObject.Find("ReviveWindow");

		canHit = true;	
		Hero = GameObject.Find ("Player");

		// Faces the hero. For example, a zombie at x 8 with the hero at x 0 gets flipX true.
		if (transform.position.x > Hero.transform.position.x) {
			GetComponent<SpriteRenderer> ().flipX = true;	
			flipx = true;
		}
		else
		{
			GetComponent<SpriteRenderer> ().flipX = false;	
			flipx = false;
		}
			
		// These are global Physics2D settings for every object on these layers. Layer 8 ignores
		// layer 9 and itself but collides with layer 10, until gameover turns the 8–10 pair off.
		Physics2D.IgnoreLayerCollision (8, 9);
		Physics2D.IgnoreLayerCollision (8, 8);
		Physics2D.IgnoreLayerCollision (8, 10, false);

		// The first roar comes 4 to 10 seconds in. After that it repeats at one interval of 4 to
		// 30 seconds, drawn once here.
		InvokeRepeating ("ZombieRoar", UnityEngine.Random.Range (4f, 10f), UnityEngine.Random.Range (4f, 30f));
	}

	void ZombieRoar ()
	{
		if (!dead && GameManager.Instance.canWalk) {
			AudioManager.AudioGeneral.ZombieRoarPlay ();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Everything in Update depends on canWalk. When it is false, the else branch freezes the
		// Animator, which also pauses the zombie during the revive window.
		if (GameManager.Instance.canWalk) {

			// Turns the collider back on whenever the zombie is at or below y = -12.
			if (transform.position.y <= -12) {
				GetComponent<BoxCollider2D> ().enabled = true;
			}

			// Runs every frame while GameOver and canWalk are both true, so it restarts the
			// player's fade-out tween each frame.
			if (GameManager.Instance.GameOver) 
			{
				gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				LeanTween.alpha (PlayerManager.instance.gameObject, 0, 1);
			}

			if (dead || GameManager.Instance.GameOver) {

				return;
			} 

			// Turns the Animator on every frame for a living zombie. Any Animator disable made by
			// a hit therefore lasts only until the next Update.
			gameObject.GetComponent<Animator> ().enabled = true;

			if (flipx) {  
				// Draws a 4-unit guide line in the editor, 2 units above the origin, toward where
				// the zombie faces. Nothing is hit-tested.
				Vector3 convergedPoint = transform.TransformPoint (Vector3.zero); // getting convergedPoint as point to raycast from
				Debug.DrawRay (new Vector3 (convergedPoint.x, convergedPoint.y + 2, 0), new Vector3 (-4, 0, 0), Color.red);
			}

			if (!flipx) {
				
				Vector3 convergedPoint = transform.TransformPoint (Vector3.zero); // getting convergedPoint as point to raycast from
				Debug.DrawRay (new Vector3 (convergedPoint.x, convergedPoint.y + 2, 0), new Vector3 (4, 0, 0), Color.red);
			}

			// The distance is in 2D, so height difference counts too. At speed 2 and 60 fps, the
			// zombie moves about 0.033 units left per frame until it is within 3 units. Then it
			// bites whenever canHit is true.
			if (transform.position.x > Hero.transform.position.x) { //Procurando da direita

				float dist = Vector2.Distance (Hero.transform.position, transform.position);

				if (dist > 3 && !GameManager.Instance.GameOver) { 
					transform.Translate (-Vector3.right * Time.deltaTime * speed);
				} else {
					if (canHit) {
						canHit = false;
						StartCoroutine (AttackRout ());
					}
				}

			}

			// Mirror of the right-side case. When both x values are exactly equal, neither branch
			// runs, and the zombie neither moves nor attacks.
			if (transform.position.x < Hero.transform.position.x) { //Procurando da esquerda

				float dist = Vector2.Distance (Hero.transform.position, transform.position);

				if (dist > 3 && !GameManager.Instance.GameOver) {
					transform.Translate (Vector3.right * Time.deltaTime * speed);
				} else {
					if (canHit) {
						canHit = false;
						StartCoroutine (AttackRout ());
					}
				}
			}
		} else {
			gameObject.GetComponent<Animator> ().enabled = false;
		}
	}


	/// <summary>
	/// Damage lands the moment the zombie comes in range, before any wait. From 100 health, five
	/// bites reach 0, 2 seconds apart for a single zombie.
	/// </summary>
	public IEnumerator AttackRout ()
	{		
		PlayerManager.instance.playerHp.valueCurrent -= 20;

		// The "bite" effect appears at the player's x with a random height from -5 to -2.
		float randomY = UnityEngine.Random.Range (-5f, -2f);

		GameObject HitPart = Resources.Load ("bite") as GameObject;
		Instantiate (HitPart, new Vector3 (PlayerManager.instance.transform.position.x, randomY, PlayerManager.instance.transform.position.z), Quaternion.identity);

		// At zero health the game is frozen: walking stops, the player Animator stops, and the
		// ball is made kinematic and hidden.
		if (PlayerManager.instance.playerHp.valueCurrent <= 0) {


			// The revive offer needs the "rewardedVideoZone" ad to be ready, and usedRevive limits
			// it to once. Otherwise the game goes straight to gameover.
			if (Advertisement.IsReady ("rewardedVideoZone") && !GameManager.Instance.usedRevive) { 

				GameManager.Instance.usedRevive = true;

				GameManager.Instance.canWalk = false;
				PlayerManager.instance.gameObject.GetComponent<Animator>().enabled = false;
				PlayerManager.instance.ball.GetComponent<Rigidbody2D> ().isKinematic = true;
				PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
				PlayerManager.instance.gameStartedAux = false;
				reviveWindow.GetComponent<Animator>().SetBool("ShowSkins",true);

  			}
			else 
			{
				GameManager.Instance.canWalk = false;
				PlayerManager.instance.gameObject.GetComponent<Animator>().enabled = false;
				PlayerManager.instance.ball.GetComponent<Rigidbody2D> ().isKinematic = true;
				PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
				PlayerManager.instance.gameStartedAux = false;
				StartCoroutine(gameover ());
			}
		}



		// The 2-second cooldown runs even after a fatal bite, so canHit is restored either way.
		yield return new WaitForSeconds(2);
		canHit = true;
	}

	/// <summary>
	/// Ends a lost round. Layer 8 stops colliding with layer 10, the ball is stopped and hidden,
	/// GameOver is set, and every canvas child named "enemybar(Clone)" is hidden.
	/// </summary>
	public IEnumerator gameover ()
	{
		AudioManager.AudioGeneral.LosePlay ();

		Physics2D.IgnoreLayerCollision (8, 10, true);
		PlayerManager.instance.ball.gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
		PlayerManager.instance.ball.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		PlayerManager.instance.ball.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		GameManager.Instance.GameOver = true;
		foreach (Transform child in GameManager.Instance.canvas.transform) {
			if (child.name == "enemybar(Clone)") {
				child.gameObject.SetActive (false);
			}
		}


		// The endgame panel is read by child index: 1 is the title, 2 is the coin text, and 4 is a
		// button that gets disabled. On a loss, the tally is paid in without doubling, and the two
		// branches differ only in the title.
		if (Application.loadedLevelName == "mission") {
			GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text = CryptoPlayerPrefs.GetInt("MoneyAux").ToString();

			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt("MoneyAux");


			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Mission Failed";
			GameManager.Instance.endgame.transform.GetChild(4).GetComponent<Button>().interactable = false;
		}
		else
		{
			GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text = CryptoPlayerPrefs.GetInt("MoneyAux").ToString();

			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt("MoneyAux");

			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Level Failed";
			GameManager.Instance.endgame.transform.GetChild(4).GetComponent<Button>().interactable = false;
		}


		PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
		PlayerManager.instance.detectLeft.GetComponent<SpriteRenderer> ().enabled = false;
		PlayerManager.instance.detectRight.GetComponent<SpriteRenderer> ().enabled = false;

		InitScript.Instance.moveUpInfosPowerUps();


		// The end screen appears one second after the loss.
		yield return new WaitForSeconds(1);
		GameManager.Instance.endgame.SetActive (true);

	}

	/// <summary>
	/// After a non-lethal hit, the zombie has no collider for 0.1 s. While it is off, further
	/// contacts with that ball do not register as new hits.
	/// </summary>
	public IEnumerator ReenableCollider ()
	{
		yield return new WaitForSeconds(0.1f);
		GetComponent<BoxCollider2D> ().enabled = true;
		GetComponent<Rigidbody2D> ().isKinematic = false;
	}

	void OnCollisionEnter2D (Collision2D coll)
	{		
		// Reacts only to objects tagged "Ball" or "BallTornado", and only before GameOver.
		if ((coll.gameObject.tag == "Ball" || coll.gameObject.tag == "BallTornado") && !GameManager.Instance.GameOver) 
		{

			LeanTween.cancelAll(coll.gameObject);

			Debug.Log ("col with ball wall");

			HP.valueCurrent--;
			AudioManager.AudioGeneral.HitBolaNoZombiePlay ();

			GameObject HitPart;

			// The hit effect prefab depends on the name of the player's animator controller.
			if (PlayerManager.instance.gameObject.GetComponent<Animator> ().runtimeAnimatorController.name == "LolaldinhoAnimator")
			{   //Verifica qual animador o Jogador ta utilizando
				HitPart = Resources.Load ("HitRonaldinho") as GameObject;
			} 
			else 
			{   
				HitPart = Resources.Load ("Hit") as GameObject;
			}

			Instantiate (HitPart, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y + 1, gameObject.transform.position.z), Quaternion.identity);



			// A kill adds 3 to MoneyAux and clamps HP at 0. Because of && short-circuiting,
			// LastZombieDown is only called on a zombie marked isLastZombie.
			if (HP.valueCurrent <= 0) {



				CryptoPlayerPrefs.SetInt ("MoneyAux", CryptoPlayerPrefs.GetInt ("MoneyAux") + 3);
				dead = true;
				HP.valueCurrent = 0;
				if(isLastZombie && GameManager.Instance.LastZombieDown())
					StartCoroutine(wonlevel());
			} else {
				// A surviving zombie loses its collider and physics for 0.1 s, switches animation
				// through "change", and shows its helmet.
				GetComponent<BoxCollider2D> ().enabled = false;
				GetComponent<Rigidbody2D> ().isKinematic = true;
				StartCoroutine (ReenableCollider ());
				GetComponent<Animator> ().SetBool ("change", true);
				capacete.SetActive (true);
			}

			// Random upward force, from 100 to 500, applied to the bounced ball.
			float addForceUp = UnityEngine.Random.Range (100f, 500f);

			if (!flipx) {
				if (HP.valueCurrent <= 0) {
					LeanTween.rotate (gameObject, new Vector3 (0, 0, 60), 0.2f);
				}



				// Fire and ice are read from child 0 and child 1 of the player's main ball, not
				// from the object that hit. Both effects apply if both children are active.
				if (!PlayerManager.instance.ball.transform.GetChild (0).gameObject.activeSelf &&
				   !PlayerManager.instance.ball.transform.GetChild (1).gameObject.activeSelf) { //Normal

					coll.collider.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
					coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (500, addForceUp));
				} else {
					if (PlayerManager.instance.ball.transform.GetChild (0).gameObject.activeSelf) { //FireBall
						// Fire does not zero the ball's velocity. The zombie shows its child 3,
						// loses its collider and Animator, and stops. removeFire gets the object
						// that hit, which sheds its fire 5 seconds later.
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-1000f, 0));

						transform.GetChild (3).gameObject.SetActive (true);
						GetComponent<BoxCollider2D> ().enabled = false;
						GetComponent<Animator> ().enabled = false;
						speed = 0;

						PlayerManager.instance.ballfirecount += 1;

						if (PlayerManager.instance.ballfirecount >= 1) {

							StartCoroutine (removeFire (coll.collider.gameObject));
						}



					}
					// Ice spawns the "iced" effect, slows nearby enemies, bounces the ball like a
					// normal hit, and then turns the ice child off, so ice is spent on this hit.
					if (PlayerManager.instance.ball.transform.GetChild (1).gameObject.activeSelf) { //IceBall
						GameObject gelo = Resources.Load ("iced") as GameObject;
						AudioManager.AudioGeneral.IceBallBreakPlay ();
						Instantiate (gelo, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
						StartCoroutine (searchIceZombie ());
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (500, addForceUp));
						PlayerManager.instance.ball.transform.GetChild (1).gameObject.SetActive (false);
					}


				}


				// A killed zombie here spawned left of the hero, so it is kicked left and down
				// with (-700, -300), and score goes up by 1. A survivor is nudged 2 units left
				// over 0.1 s, using its world x as the local target.
				if (HP.valueCurrent <= 0) {
					GetComponent<BoxCollider2D> ().enabled = false;
					GetComponent<Animator> ().enabled = false;
					GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
					GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-700, -300));	
					GameManager.Instance.score += 1;
				} else {
					shield.enabled = false;
					LeanTween.moveLocalX(gameObject, transform.position.x - 2, 0.1f);
				}
				   

			} else {
				// Mirror of the branch above, with every horizontal sign flipped: rotate -60,
				// bounce the ball with -500, kick with (700, -300), and nudge right.
				if (HP.valueCurrent <= 0) {
					LeanTween.rotate (gameObject, new Vector3 (0, 0, -60), 0.2f);
				}

				if (!PlayerManager.instance.ball.transform.GetChild (0).gameObject.activeSelf &&
				   !PlayerManager.instance.ball.transform.GetChild (1).gameObject.activeSelf) { //Normal

					coll.collider.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
					coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-500, addForceUp));
				} else {
					if (PlayerManager.instance.ball.transform.GetChild (0).gameObject.activeSelf) { //FireBall
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (1000, 0));

						transform.GetChild (3).gameObject.SetActive (true);
						GetComponent<BoxCollider2D> ().enabled = false;
						GetComponent<Animator> ().enabled = false;
						speed = 0;

						PlayerManager.instance.ballfirecount += 1;

						if (PlayerManager.instance.ballfirecount >= 1) {

							StartCoroutine (removeFire (coll.collider.gameObject));
						}

					}
					if (PlayerManager.instance.ball.transform.GetChild (1).gameObject.activeSelf) { //IceBall
						GameObject gelo = Resources.Load ("iced") as GameObject;
						AudioManager.AudioGeneral.IceBallBreakPlay ();
						Instantiate (gelo, new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
						StartCoroutine (searchIceZombie ());
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-500, addForceUp));
						PlayerManager.instance.ball.transform.GetChild (1).gameObject.SetActive (false);
					}




				}


				if (HP.valueCurrent <= 0) {
					GetComponent<BoxCollider2D> ().enabled = false;
					GetComponent<Animator> ().enabled = false;
					GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
					GetComponent<Rigidbody2D> ().AddForce (new Vector2 (700, -300));	
					GameManager.Instance.score += 1;
				} else {
					shield.enabled = false;
					LeanTween.moveLocalX(gameObject, transform.position.x + 2, 0.1f);
				}

			}


			// A tornado ball is destroyed after its first zombie hit.
			if (coll.gameObject.tag == "BallTornado") {
				Destroy (coll.gameObject);
			}

		} 
	

	}

	IEnumerator enableCollider ()
	{
		yield return new WaitForSeconds(2f);
		GetComponent<BoxCollider2D> ().enabled = true;
	}

	/// <summary>
	/// Wins the round after a 2-second delay. In "mission", the MoneyAux tally is doubled and
	/// stored first, for example 15 becomes 30, before it is shown and paid in.
	/// </summary>
	IEnumerator wonlevel ()
	{
		if (Application.loadedLevelName == "mission") {
			AudioManager.AudioGeneral.WinPlay ();

			yield return new WaitForSeconds(2);

		
			CryptoPlayerPrefs.SetInt ("MoneyAux", CryptoPlayerPrefs.GetInt ("MoneyAux") * 2);
			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Mission Owned";
			GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text = CryptoPlayerPrefs.GetInt("MoneyAux").ToString();

			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt("MoneyAux");


			GameManager.Instance.endgame.SetActive (true);

			Debug.Log ("WOn Level");


		} 
		else
		{
			AudioManager.AudioGeneral.WinPlay ();

			yield return new WaitForSeconds(2);

	
			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Level Owned";
			GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text = CryptoPlayerPrefs.GetInt("MoneyAux").ToString();

			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt("MoneyAux");

			// The scene name must be a number, or Convert.ToInt32 throws. Scene "7" stores
			// Progress "8".
			int numberLevel = Convert.ToInt32 (Application.loadedLevelName);
			numberLevel++;

			AWSManager.Instance.UserInfo.Progress = numberLevel.ToString();


			// A logged-in Facebook user shows the "Loading" image and saves through Cognito.
			// Others save offline, and the end screen opens in both cases.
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
	/// One second after a fire hit, the zombie's collider and Animator come back only if it is
	/// alive, its speed becomes 2, and its flame child is hidden. Four seconds later, the given
	/// ball's fire child is turned off.
	/// </summary>
	IEnumerator removeFire (GameObject ball)
	{


		yield return new WaitForSeconds(1);
		GetComponent<BoxCollider2D> ().enabled = !dead;
		GetComponent<Animator> ().enabled = !dead;
		speed = 2;
		transform.GetChild (3).gameObject.SetActive (false);
		yield return new WaitForSeconds(4);
		ball.transform.GetChild (0).gameObject.SetActive (false);

	}

	public IEnumerator ReEnableAnimator ()
	{
		yield return new WaitForSeconds(2);
		gameObject.GetComponent<Animator> ().enabled = true;

	}

	/// <summary>
	/// Everything tagged "enemy" on layer 8 within 4 units, possibly including this zombie, is
	/// tinted blue and stopped for 2 seconds. Then it is tinted white and given speed 2. The nearby
	/// list is captured once, so enemies that arrive later are not affected.
	/// </summary>
	IEnumerator searchIceZombie()
	{
		Collider2D[] nearby = Physics2D.OverlapCircleAll(gameObject.transform.position, 4f,1 << 8);
		foreach (var colaux in nearby)       
		{
			if (colaux.tag == "enemy")
			{
				LeanTween.color(colaux.gameObject,Color.blue,1f);	
				if(colaux.GetComponent<ManageZombie1>() != null)
				{
					colaux.GetComponent<ManageZombie1>().speed = 0;
				}
				if(colaux.GetComponent<ManageZombie2>() != null)
				{
					colaux.GetComponent<ManageZombie2>().speed = 0;
				}
				if(colaux.GetComponent<ManageZombie3>() != null)
				{
					colaux.GetComponent<ManageZombie3>().speed = 0;
				}
			}
		}

		yield return new WaitForSeconds(2);

		foreach (var colaux in nearby)       
		{
			if (colaux.tag == "enemy")
			{
				LeanTween.color(colaux.gameObject,Color.white,1f);	
				if(colaux.GetComponent<ManageZombie1>() != null)
				{
					colaux.GetComponent<ManageZombie1>().speed = 2;
				}
				if(colaux.GetComponent<ManageZombie2>() != null)
				{
					colaux.GetComponent<ManageZombie2>().speed = 2;
				}
				if(colaux.GetComponent<ManageZombie3>() != null)
				{
					colaux.GetComponent<ManageZombie3>().speed = 2;
				}
			}
		}
	}
}
