/*
 * Drives one enemy that walks toward the player, bites when close and reacts to ball hits. Start
 * fixes its height and facing and schedules random roars. While GameManager.Instance.canWalk
 * holds, Update moves it along x and starts AttackRout once it is within 3 units. AttackRout
 * drains player health and, at zero, either opens the revive window or runs gameover.
 * OnCollisionEnter2D removes one HP per ball or tornado hit, applies fire or ice effects depending
 * on which ball child is active, knocks the enemy back, and on a kill may start wonlevel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ZKWCryptoPlayerPrefs;
using UnityEngine.Advertisements;
using DG.Tweening;

public class ManageZombie3 : MonoBehaviour
{ 
	/// <summary>
	/// Enemy health bar. Its valueCurrent is the enemy's health: it drops by one per ball hit and
	/// is set to 0 on death.
	/// </summary>
	public EnergyBar HP;
	public GameObject Hero;
	/// <summary>
	/// Set once health reaches 0. It stops Update's movement and attacks and keeps ZombieRoar
	/// silent.
	/// </summary>
	public bool dead;
	bool attack;
	bool gonearIchigo;
	bool colliding;
	/// <summary>
	/// True when the enemy spawned right of the player. It is fixed in Start, and
	/// OnCollisionEnter2D uses it to pick the sign of every rotation, force and knockback offset.
	/// </summary>
	public bool flipx;
	public SpriteRenderer shield;
	public float hp;
	public Text txt;
	GameObject FBaux;
	public GameObject joelheira;
	public GameObject ombreira;
	/// <summary>
	/// Walk speed in units per second. It is set to 0 while burning or frozen, and to 2 when either
	/// effect ends.
	/// </summary>
	public float speed;
	public GameObject reviveWindow;
	/// <summary>
	/// Lets only one AttackRout run at a time. It is cleared when a bite starts and set again 2 s
	/// later.
	/// </summary>
	public bool canHit;
	/// <summary>
	/// Only an enemy with this flag asks GameManager about the last kill and can start wonlevel.
	/// </summary>
	public bool isLastZombie;
    // Use this for initialization
    void Start()
    {		
		reviveWindow = GameObject.Find ("ReviveWindow");
		// Snaps the enemy to ground height while keeping its spawn x.
		transform.position = new Vector2 (transform.position.x, -3.6f);
		canHit = true;
		Hero = GameObject.Find ("Player");
		// Faces the sprite toward the player. flipx keeps this choice for the collision handler
		// even if the player later moves past the enemy.
		if (transform.position.x > Hero.transform.position.x) {
			GetComponent<SpriteRenderer> ().flipX = true;
			flipx = true;
		} else {
			GetComponent<SpriteRenderer> ().flipX = false;
			flipx = false;
		}
		// These are global layer-collision settings, so they affect every object on those layers,
		// not only this enemy.
		Physics2D.IgnoreLayerCollision (8, 9,true);
		Physics2D.IgnoreLayerCollision (8, 8,true);
		Physics2D.IgnoreLayerCollision(8,10,false);
		// The first delay (4–10 s) and the repeat interval (4–30 s) are each drawn once, so every
		// enemy roars at its own fixed rhythm.
		InvokeRepeating ("ZombieRoar", UnityEngine.Random.Range (4f, 10f), UnityEngine.Random.Range (4f, 30f));
	}

	void ZombieRoar()
	{
		// Only a living enemy roars, and only while play is running.
		if(!dead && GameManager.Instance.canWalk)
		{
			AudioManager.AudioGeneral.ZombieRoarPlay ();
		}
	}
    // Update is called once per frame
    void Update()
    {	
		// While canWalk is false, the else branch switches the animator off, so the enemy freezes
		// mid-pose.
		if (GameManager.Instance.canWalk) {

			// Once the enemy has fallen to y -12 or lower, its collider is switched back on.
			if(this.gameObject.transform.position.y <= -12f)
			{
				GetComponent<BoxCollider2D> ().enabled = true;
			}
			// On game over the enemy hides itself and fades the player out over 1 s. This repeats
			// every frame while canWalk stays true.
			if(GameManager.Instance.GameOver)
			{
				this.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
				LeanTween.alpha (PlayerManager.instance.gameObject, 0f, 1f);
			}

			if(dead || GameManager.Instance.GameOver)
				return;
			// Switched back on here because the paused branch turns it off.
			GetComponent<Animator>().enabled = true;
			// Draws a 4-unit ray at chest height in the facing direction. It is visible only in
			// the Scene view and does not affect gameplay.
			if (flipx) {
				Vector3 convergedPoint = transform.TransformPoint(Vector3.zero);
				Debug.DrawRay (new Vector3 (convergedPoint.x, convergedPoint.y + 2, 0), new Vector3 (-4, 0, 0), Color.red);
			} else {
				Vector3 convergedPoint = transform.TransformPoint(Vector3.zero);
				Debug.DrawRay (new Vector3 (convergedPoint.x,convergedPoint.y + 2, 0), new Vector3 (4, 0, 0), Color.red);
			}
			// Distance is measured in 2D, so height difference counts. Beyond 3 units the enemy
			// steps toward the player; for example, speed 2 at 60 fps moves it about 0.033 units
			// per frame. Within 3 units it bites if canHit allows.
			if (transform.position.x > Hero.transform.position.x) { //ZUMBI A DIREITA DO HEROI
				float dist = Vector2.Distance (Hero.transform.position, transform.position);
				if (dist > 3f && !GameManager.Instance.GameOver) {
					transform.Translate (-Vector3.right * Time.deltaTime * speed);
				} else if(canHit) {
					// Cleared before the coroutine starts so that the next frame cannot launch a
					// second bite.
					canHit = false;
					StartCoroutine (AttackRout ());
				}
			}

			// Both comparisons are strict, so an enemy at exactly the player's x neither moves nor
			// bites.
			if (transform.position.x < Hero.transform.position.x) { // ZUMBI A ESQUERDA DO HEROI
				float dist = Vector2.Distance (Hero.transform.position, transform.position);
				if (dist > 3f && !GameManager.Instance.GameOver) {
					transform.Translate (Vector3.right * Time.deltaTime * speed);
				} else if(canHit){
					canHit = false;
					StartCoroutine (AttackRout ());
				}
			}
        }else
		{
			GetComponent<Animator>().enabled = false;
		}
       
    }


	public IEnumerator AttackRout()
	{
		
		// Each bite removes 20 player health. For example, from 50 health, three bites go 30, 10,
		// -10, and the last one counts as death.
		PlayerManager.instance.playerHp.valueCurrent -= 20;
		// The bite effect spawns at the player's x, at a random height between -5 and -2.
		float randomY = UnityEngine.Random.Range (-5f, -2f);
		GameObject HitPart = Resources.Load ("bite") as GameObject;
		Instantiate (HitPart, new Vector3 (PlayerManager.instance.transform.position.x,randomY, PlayerManager.instance.transform.position.z), Quaternion.identity);
		if (PlayerManager.instance.playerHp.valueCurrent <= 0) {
			// The revive window is offered only if a rewarded ad for that placement is ready and
			// usedRevive is still false. Setting usedRevive makes this a single offer; any later
			// death goes straight to gameover.
			if (UnityEngine.Advertisements.Advertisement.IsReady ("rewardedVideoZone") && !GameManager.Instance.usedRevive) {
				GameManager.Instance.usedRevive = true;
				// Both branches stop walking, freeze the player's animator and hide and pin the
				// ball before the outcome is shown.
				GameManager.Instance.canWalk = false;
				PlayerManager.instance.gameObject.GetComponent<Animator>().enabled = false;
				PlayerManager.instance.ball.GetComponent<Rigidbody2D> ().isKinematic = true;
				PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
				PlayerManager.instance.gameStartedAux = false;
				reviveWindow.GetComponent<Animator> ().SetBool ("ShowSkins", true);
				//show revive window
			} else {
				GameManager.Instance.canWalk = false;
				PlayerManager.instance.gameObject.GetComponent<Animator>().enabled = false;
				PlayerManager.instance.ball.GetComponent<Rigidbody2D> ().isKinematic = true;
				PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
				PlayerManager.instance.gameStartedAux = false;
				StartCoroutine (gameover ());
			}
		}
		// canHit comes back after 2 s, so a player left in reach is bitten every 2 s. This wait
		// also runs after a fatal bite.
		yield return new WaitForSeconds (2f);
		canHit = true;
	}

	public IEnumerator gameover(){
		AudioManager.AudioGeneral.LosePlay ();
		Physics2D.IgnoreLayerCollision(8,10,true);
		PlayerManager.instance.ball.gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
		PlayerManager.instance.ball.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		PlayerManager.instance.ball.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		// Setting GameOver makes Update hide this enemy and return early, and it blocks further
		// ball damage in OnCollisionEnter2D.
		GameManager.Instance.GameOver = true;
		// Only direct children of the canvas with the spawned enemy bar name are hidden.
		foreach (Transform zombiebar in GameManager.Instance.canvas.transform) {
			if (zombiebar.name == "enemybar(Clone)") {
				zombiebar.gameObject.SetActive (false);
			}
		}

		//RESULTADOS
		if (Application.loadedLevelName == "mission") {
			GameManager.Instance.endgame.transform.GetChild (2).GetComponent<Text> ().text = CryptoPlayerPrefs.GetInt ("MoneyAux").ToString ();
			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt ("MoneyAux");
			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text> ().text = "Mission Failed";
			GameManager.Instance.endgame.transform.GetChild (4).GetComponent<Button> ().interactable = false;
		} else {
			GameManager.Instance.endgame.transform.GetChild (2).GetComponent<Text> ().text = CryptoPlayerPrefs.GetInt ("MoneyAux").ToString ();
			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt ("MoneyAux");
			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text> ().text = "Level Failed";
			GameManager.Instance.endgame.transform.GetChild (4).GetComponent<Button> ().interactable = false;
		}

		PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
		PlayerManager.instance.detectLeft.GetComponent<SpriteRenderer> ().enabled = false;
		PlayerManager.instance.detectRight.GetComponent<SpriteRenderer> ().enabled = false;

		InitScript.Instance.moveUpInfosPowerUps ();
		// The results panel appears 1 s after the rest of the teardown.
		yield return new WaitForSeconds (1f);
		GameManager.Instance.endgame.SetActive (true);
	}

	public IEnumerator ReenableCollider()
	{
		// After a non-fatal hit, restores the collider and dynamic physics 0.1 s later, so one
		// ball contact is not counted again straight away.
		yield return new WaitForSeconds (0.1f);
		GetComponent<BoxCollider2D> ().enabled=true;
		GetComponent<Rigidbody2D> ().isKinematic=false;
	}
    private void OnCollisionEnter2D(Collision2D coll)
    {
        // Plain and tornado balls both cause damage, and nothing happens once the game is over.
        if (coll.gameObject.tag == "Ball" || coll.gameObject.tag == "BallTornado")
        {
		if (!GameManager.Instance.GameOver) {
				// Stops any tween running on the ball before new forces are applied to it.
				LeanTween.cancelAll(coll.gameObject);
			Debug.Log ("col with ball wall");
			HP.valueCurrent--;
			AudioManager.AudioGeneral.HitBolaNoZombiePlay();
				GameObject HitPart;
				// The hit effect prefab depends on which animator controller the player is using.
				if(PlayerManager.instance.gameObject.GetComponent<Animator>().runtimeAnimatorController.name== "LolaldinhoAnimator")
				{
					 HitPart = Resources.Load ("HitRonaldinho") as GameObject;
				}else
				{
					 HitPart = Resources.Load ("Hit") as GameObject;
				}
			Instantiate (HitPart, new Vector3 (gameObject.transform.position.x,gameObject.transform.position.y + 1,gameObject.transform.position.z), Quaternion.identity);
			// Example: a hit that takes health from 1 to 0 adds 5 to MoneyAux, marks the enemy
			// dead and sets health to 0.
			if (HP.valueCurrent <= 0) {
				CryptoPlayerPrefs.SetInt ("MoneyAux", CryptoPlayerPrefs.GetInt ("MoneyAux")+5);
				dead = true;
				HP.valueCurrent = 0;
				// Because of the short-circuit, LastZombieDown is called only when this enemy
				// carries the last-enemy flag.
				if(isLastZombie && GameManager.Instance.LastZombieDown())
					StartCoroutine(wonlevel());
			} else {
					// A surviving enemy drops its collider and turns kinematic until
					// ReenableCollider restores both.
					GetComponent<BoxCollider2D>().enabled = false;
					GetComponent<Rigidbody2D>().isKinematic = true;
					StartCoroutine(ReenableCollider());
					// Remaining health 3, 2 and 1 each set a different animator flag; at 3 and 2 a
					// matching child object is shown as well.
					if(HP.valueCurrent== 3)
				{
						GetComponent<Animator>().SetBool("change1",true);
						joelheira.SetActive(true);
				}
					if(HP.valueCurrent== 2)
				{
						GetComponent<Animator>().SetBool("change2",true);
						ombreira.SetActive(true);
				}
					if(HP.valueCurrent== 1)
				{
						GetComponent<Animator>().SetBool("change3", true);
				}
			}
			// Random upward push, between 100 and 500, used when the ball bounces back.
			float addForceUp = UnityEngine.Random.Range(100f,500f);
			// Not flipped means the enemy is left of the player: bounces go toward +x, and
			// knockback goes toward -x.
			if (!flipx) {
				if (HP.valueCurrent <= 0) {
					LeanTween.rotate(gameObject, new Vector3(0,0,60), 0.2f);
				}
				// With neither ball child 0 nor child 1 active, the ball is stopped and bounced
				// back toward the player's side.
				if(!PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf && !PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf)
				{
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (500, addForceUp));

				}else{
					if(PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf)
					{
							// With child 0 active, the ball is pushed on past the enemy. The enemy
							// stops, shows its child 3 and loses its collider and animator until
							// removeFire restores them.
							coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-1000, 0));
						transform.GetChild(3).gameObject.SetActive(true);	
							GetComponent<BoxCollider2D>().enabled = false;
							GetComponent<Animator>().enabled = false;
							speed = 0f;
						PlayerManager.instance.ballfirecount += 1;
						// Once the count is at least 1, removeFire also switches the ball's child
						// 0 off, 5 s after this hit.
						if (PlayerManager.instance.ballfirecount >= 1) {
							StartCoroutine (removeFire (coll.collider.gameObject));
						}
					}
					// With child 1 active, nearby enemies are frozen through searchIceZombie and
					// the ball bounces back. Switching child 1 off means the effect is used once.
					if(PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf)
					{
						GameObject HitIce = Resources.Load ("iced") as GameObject;
						AudioManager.AudioGeneral.IceBallBreakPlay();
						Instantiate (HitIce,new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
						StartCoroutine (searchIceZombie ());
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (500, addForceUp));
						PlayerManager.instance.ball.transform.GetChild (1).gameObject.SetActive (false);
					}
				}
				// A killed enemy is thrown down and away from the player with a force of (-700,
				// -300), and the score rises by one.
				if (HP.valueCurrent <= 0) {
							GetComponent<BoxCollider2D>().enabled = false;
							GetComponent<Animator>().enabled = false;
					GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
					GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-700, -300));
					GameManager.Instance.score+=1;
				} else {
						// A surviving enemy is tweened 2 units away from the player in 0.1 s.
						LeanTween.moveLocalX (gameObject, transform.position.x - 2f, 0.1f);
				}
			} else {
					// Mirror of the branch above: every x force and offset has the opposite sign.
					if (HP.valueCurrent <= 0) {
						LeanTween.rotate(gameObject, new Vector3(0,0,-60), 0.2f);
					}
					if(!PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf && !PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf)
					{
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-500, addForceUp));

				}else{
					if(PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf)
					{
							coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (1000, 0));
						transform.GetChild(3).gameObject.SetActive(true);	
							GetComponent<BoxCollider2D>().enabled = false;
							GetComponent<Animator>().enabled = false;
							speed = 0f;
						PlayerManager.instance.ballfirecount += 1;
							if (PlayerManager.instance.ballfirecount >= 1) {
								StartCoroutine (removeFire (coll.collider.gameObject));
							}
					}
					if(PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf)
					{
						GameObject HitIce = Resources.Load ("iced") as GameObject;
						AudioManager.AudioGeneral.IceBallBreakPlay();
						Instantiate (HitIce,new Vector3 (gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z), Quaternion.identity);
						StartCoroutine (searchIceZombie ());
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
						coll.collider.gameObject.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-500, addForceUp));
						PlayerManager.instance.ball.transform.GetChild (1).gameObject.SetActive (false);
					}
				}
				if (HP.valueCurrent <= 0) {
							GetComponent<BoxCollider2D>().enabled = false;
							GetComponent<Animator>().enabled = false;
					GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
					GetComponent<Rigidbody2D> ().AddForce (new Vector2 (700, -300));
						GameManager.Instance.score+=1;
				} else {
						LeanTween.moveLocalX (gameObject, transform.position.x + 2f, 0.1f);
				}
			}

			// A tornado ball is destroyed after a single hit.
			if(coll.gameObject.tag == "BallTornado")
			{
				Destroy (coll.gameObject);
			}

		}
        }
    }

	IEnumerator enableCollider()
	{
		yield return new WaitForSeconds (2f);
		GetComponent<BoxCollider2D>().enabled = true;
	}

	IEnumerator wonlevel(){
		// On a mission win the sound plays, then after 2 s MoneyAux is doubled before it is shown
		// and credited; for example, 15 becomes 30.
		if(Application.loadedLevelName == "mission") 
		{
			AudioManager.AudioGeneral.WinPlay();
			yield return new WaitForSeconds(2f);
		CryptoPlayerPrefs.SetInt ("MoneyAux",CryptoPlayerPrefs.GetInt("MoneyAux")*2); //valor aux x2
		GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Mission Owned";
		GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text = CryptoPlayerPrefs.GetInt("MoneyAux").ToString();
		AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt("MoneyAux");
		GameManager.Instance.endgame.SetActive(true);
		Debug.Log ("WOn Level");
		}else
		{
			AudioManager.AudioGeneral.WinPlay();
			yield return new WaitForSeconds(2f);
			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text ="Level Owned";
			GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text = CryptoPlayerPrefs.GetInt("MoneyAux").ToString();
			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt("MoneyAux");
			// The level scene name must parse as an integer, or Convert throws. Progress is stored
			// as the next level; for example, scene "7" stores "8".
			int numberLevel = Convert.ToInt32(Application.loadedLevelName);
			numberLevel++;
			AWSManager.Instance.UserInfo.Progress = numberLevel.ToString();

			// Logged-in players take the SaveOnCognito path with the Loading image shown; other
			// players call SaveOffLine. Both paths then show the results panel.
			if (FBManager.Instance.IsLoggedIn) {
				GameObject.Find ("Loading").GetComponent<Image>().enabled = true;
				AWSManager.Instance.SaveOnCognito ();
				GameManager.Instance.endgame.SetActive(true);
			} else {
				AWSManager.Instance.SaveOffLine ();
				GameManager.Instance.endgame.SetActive(true);
			}

			Debug.Log ("WOn Level");
		}
	}

	/// <summary>
	/// Burning lasts 1 s, after which speed is set to 2 rather than the previous value and a living
	/// enemy gets its collider and animator back. The ball's child 0 stays on 4 s longer.
	/// </summary>
	IEnumerator removeFire(GameObject ball)
	{
		yield return new WaitForSeconds (1f);
		GetComponent<BoxCollider2D>().enabled = !dead;
		GetComponent<Animator>().enabled = !dead;
		speed = 2f;
		transform.GetChild(3).gameObject.SetActive(false);
		yield return new WaitForSeconds (4f);
		ball.transform.GetChild (0).gameObject.SetActive (false);
	}

	public IEnumerator ReEnableAnimator()
	{
		yield return new WaitForSeconds (2f);
		GetComponent<Animator> ().enabled = true;
	}

	IEnumerator searchIceZombie()
	{
		// The mask 1 << 8 limits the search to colliders on layer 8 within 4 units of this enemy.
		Collider2D[] nearby = Physics2D.OverlapCircleAll(gameObject.transform.position, 4f, 1 << 8);
		foreach (Collider2D colaux in nearby) {
			// Each "enemy"-tagged result is tinted blue over 1 s, and its speed is set to 0 for
			// whichever of the three enemy controllers it has.
			if (colaux.gameObject != null && colaux.tag == "enemy") {
				LeanTween.color(colaux.gameObject, Color.blue,1f);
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
		// After 2 s the same colliders are tinted white again and given speed 2, whatever speed
		// they had before they were frozen.
		yield return new WaitForSeconds (2f);
		foreach (Collider2D colaux in nearby) {
			if (colaux.gameObject != null && colaux.tag == "enemy") {
				LeanTween.color(colaux.gameObject, Color.white,1f);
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
