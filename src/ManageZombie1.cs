/*
 * Drives one melee enemy in a 2D side-scroller. Each frame it walks toward the object named
 * "Player" until within 3 units, then bites every 2 seconds. A ball-tagged hit kills it, pays and
 * scores, and knocks it away. Bites lower the player's HP through PlayerManager, and at zero they
 * either open a one-time revive window or run the loss sequence. A kill on the enemy marked last
 * can start the win sequence, which fills the end panel, credits coins and saves progress. Shared
 * state lives in GameManager, PlayerManager, AWSManager and the "MoneyAux" CryptoPlayerPrefs key,
 * which counts coins earned this run.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Amazon.CognitoIdentity;
using Amazon.CognitoSync.SyncManager;
using Amazon.CognitoSync;
using Amazon;
using Amazon.Runtime;
using Amazon.Util;
using ZKWCryptoPlayerPrefs;

public class ManageZombie1 : MonoBehaviour {

	public EnergyBar HP;
	public GameObject Hero;
	/// <summary>
	/// Set by the first counted ball hit and never cleared here; once set, Update stops moving and
	/// biting and ZombieRoar falls silent.
	/// </summary>
	public bool dead;
	private bool attack;
	private bool gonearIchigo;
	private bool colliding;
	/// <summary>
	/// Mirrors the sprite's flipX as chosen in Start from the spawn side; nothing here updates it
	/// as the enemy moves, and it picks both the debug ray's side and the knockback direction.
	/// </summary>
	private bool flipx;
	public Text txt;
	/// <summary>
	/// Only a kill on an enemy with this set asks GameManager.LastZombieDown whether the level is
	/// won.
	/// </summary>
	public bool isLastZombie;
	/// <summary>
	/// Walking speed in units per second; searchIceZombie sets it to 0 during a freeze and to 2
	/// afterwards.
	/// </summary>
	public float speed;
	/// <summary>
	/// Lets one AttackRout run at a time: it is cleared when a bite starts and set again 2 seconds
	/// later.
	/// </summary>
	public bool canHit;
	/// <summary>
	/// Whatever value is assigned beforehand is replaced in Start by the scene object named
	/// "ReviveWindow".
	/// </summary>
	public GameObject reviveWindow;
	private GameObject FBaux;

	void Start () {
		reviveWindow = GameObject.Find("ReviveWindow");
		canHit = true;
		Hero = GameObject.Find("Player");
		// Facing is chosen once: spawning right of the player (larger x) means facing left with
		// flipX on.
		if(transform.position.x>Hero.transform.position.x)
		{
			gameObject.GetComponent<SpriteRenderer>().flipX = true;
			flipx = true;
		}
		else
		{
			gameObject.GetComponent<SpriteRenderer>().flipX = false;
			flipx = false;
		}
		// These settings belong to Physics2D as a whole, not to this enemy, so every enemy's Start
		// repeats them; among layers 8 to 12, layer 8 keeps collisions with layer 10 only, and
		// gameover later turns that pair off too.
		Physics2D.IgnoreLayerCollision(8,9,true);
		Physics2D.IgnoreLayerCollision(8,8,true);
		Physics2D.IgnoreLayerCollision(8,10,false);
		Physics2D.IgnoreLayerCollision(8,11,true);
		Physics2D.IgnoreLayerCollision(8,12,true);
		// Both random values are drawn once, so an enemy might roar first after 7 seconds and then
		// every 12 seconds for its whole life.
		InvokeRepeating("ZombieRoar",UnityEngine.Random.Range(4f,10f),UnityEngine.Random.Range(4f,30f));
	}

	void ZombieRoar(){
		if(!dead && GameManager.Instance.canWalk){
				AudioManager.AudioGeneral.ZombieRoarPlay();	
		}
	}
	
	// Update is called once per frame
	void Update () {

		// With canWalk false, as during the revive window or after a loss, the else branch freezes
		// the animation and no movement or attack code runs.
		if(GameManager.Instance.canWalk)
		{

			// A second way back for the collider that a ball hit disables: any enemy at or below y
			// -12 gets it switched on again.
			if(transform.position.y<=-12)
			{
				GetComponent<BoxCollider2D>().enabled = true;
			}

			// Runs every frame of a game over while canWalk stays true, hiding this enemy and
			// fading the player to transparent over 1 second.
			if(GameManager.Instance.GameOver)
			{
				gameObject.GetComponent<SpriteRenderer>().enabled = false;
				LeanTween.alpha(PlayerManager.instance.gameObject,0f,1f);
			}

			if(!dead && !GameManager.Instance.GameOver)
			{
				GetComponent<Animator>().enabled=true;
				// Editor debug line only; the 4-unit ray starts 2 units above the origin and
				// points the way the enemy faces, changing no game state.
				if(flipx)
				{
					Vector3 convergedPoint = transform.TransformPoint(Vector3.zero);
					Debug.DrawRay(new Vector3(convergedPoint.x,convergedPoint.y+2,0), new Vector3(-4,0,0), Color.red);

				}
				else
				{
					Vector3 convergedPoint = transform.TransformPoint(Vector3.zero);
					Debug.DrawRay(new Vector3(convergedPoint.x,convergedPoint.y+2,0), new Vector3(4,0,0), Color.red);
				}

				// Each x test moves the enemy toward the player at speed units per second while
				// the distance is over 3 units; at equal x neither branch runs, so it neither
				// moves nor bites. The distance is 2D, so 2 units apart in x and 3 in y gives
				// about 3.6 and it keeps walking.
				if(transform.position.x>Hero.transform.position.x)
				{
					float distance = Vector2.Distance(Hero.transform.position, transform.position);

					if (distance > 3 && !GameManager.Instance.GameOver)
					{

						transform.Translate(-Vector3.right * Time.deltaTime * speed);
					} 
					else 
					{
						// canHit goes false before the coroutine starts, so later frames inside
						// range don't start a second bite.
						if(canHit)
						{
							canHit = false;
							StartCoroutine(AttackRout());

						}

					}
				}
				if(transform.position.x<Hero.transform.position.x)
				{
					float distance = Vector2.Distance(Hero.transform.position, transform.position);
					if (distance > 3 && !GameManager.Instance.GameOver)
					{
						
						transform.Translate(Vector3.right * Time.deltaTime * speed);
					} 
					else 
					{
						if(canHit)
						{
							canHit = false;
							StartCoroutine(AttackRout());
						}
						
					}
				}



			}
		}
		else
		{
			GetComponent<Animator>().enabled=false;
		}

		
	}

	public IEnumerator AttackRout(){

		// Damage lands as soon as the coroutine starts and the 2-second wait spaces bites; for
		// example, a player at 60 HP reaches 0 on the third bite, 4 seconds after the first.
		PlayerManager.instance.playerHp.valueCurrent -=20;
		// The bite effect appears at the player's x and z but at a random height between -5 and
		// -2.
		float randomY = UnityEngine.Random.Range(-5f,-2f);
		GameObject HitPart = Resources.Load("bite") as GameObject;
		Instantiate(HitPart, new Vector3(PlayerManager.instance.transform.position.x, randomY, PlayerManager.instance.transform.position.z), Quaternion.identity);
		
		if(PlayerManager.instance.playerHp.valueCurrent<=0){
			// A revive is offered only when a rewarded ad is ready and no revive has been used;
			// otherwise the loss sequence starts. Both paths stop walking, freeze the player's
			// animation, and pin and hide the ball.
			if(Advertisement.IsReady("rewardedVideoZone") && !GameManager.Instance.usedRevive)
			{
				GameManager.Instance.usedRevive = true;
				GameManager.Instance.canWalk = false;
				PlayerManager.instance.gameObject.GetComponent<Animator>().enabled = false;
				PlayerManager.instance.ball.GetComponent<Rigidbody2D>().isKinematic = true;
				PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
				PlayerManager.instance.gameStartedAux = false;
				// The revive window opens through its animator's "ShowSkins" flag.
				reviveWindow.GetComponent<Animator>().SetBool("ShowSkins",true);
			}
			else
			{
				GameManager.Instance.canWalk =false;
				PlayerManager.instance.gameObject.GetComponent<Animator>().enabled = false;
				PlayerManager.instance.ball.GetComponent<Rigidbody2D>().isKinematic = true;
				PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
				PlayerManager.instance.gameStartedAux = false;
				StartCoroutine(gameover());
			}
		}


		// canHit comes back even after a fatal bite, but with canWalk now false, Update no longer
		// reaches the attack code.
		yield return new WaitForSeconds(2f);
		canHit =true;
	}

	/// <summary>
	/// Loss sequence: it stops the ball, sets GameOver, hides enemy health bars, fills the end
	/// panel and shows it 1 second later.
	/// </summary>
	public IEnumerator gameover(){
		AudioManager.AudioGeneral.LosePlay();
		// From here on, layer 8 stops colliding with layer 10, overriding what Start allowed.
		Physics2D.IgnoreLayerCollision(8,10,true);
		PlayerManager.instance.ball.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;  
		PlayerManager.instance.ball.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		PlayerManager.instance.ball.gameObject.GetComponent<SpriteRenderer>().enabled = false;
		GameManager.Instance.GameOver = true;

		foreach(Transform children in GameManager.Instance.canvas.transform) {
			// Health bars are matched by their clone name among the canvas's direct children only.
			if(children.name == "enemybar(Clone)")
			{
				children.gameObject.SetActive(false);
			}
		}
		// The branches differ only in the heading text. Both credit the run's MoneyAux to the
		// user's coins and rely on the panel's child order: 1 is the heading, 2 the coin text and
		// 4 the button that gets disabled.
		if(Application.loadedLevelName == "mission")
		{
			GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text = CryptoPlayerPrefs.GetInt("MoneyAux").ToString();
			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt("MoneyAux");
			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Mission Failed";
			GameManager.Instance.endgame.transform.GetChild(4).GetComponent<Button>().interactable=false;
		}
		else
		{
			GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text = CryptoPlayerPrefs.GetInt("MoneyAux").ToString();
			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt("MoneyAux");
			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Level Failed";
			GameManager.Instance.endgame.transform.GetChild(4).GetComponent<Button>().interactable=false;
		}
		PlayerManager.instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
			
		PlayerManager.instance.detectLeft.GetComponent<SpriteRenderer> ().enabled = false;
		PlayerManager.instance.detectRight.GetComponent<SpriteRenderer> ().enabled = false;
		
		InitScript.Instance.moveUpInfosPowerUps();
		yield return new WaitForSeconds(1f);
		GameManager.Instance.endgame.SetActive(true);
	}


	public IEnumerator ReenableCollider(){
		yield return new WaitForSeconds(0.4f);
		GetComponent<BoxCollider2D>().enabled = true;
		GetComponent<Rigidbody2D>().isKinematic = false;
	}

	void OnCollisionEnter2D(Collision2D coll){

		// A falling enemy hit again by the ball neither scores nor pays once more.
		if(coll.gameObject.tag == "Ball" || coll.gameObject.tag == "BallTornado")
		{

				if(!GameManager.Instance.GameOver && !dead)
				{
					// Cancels LeanTween tweens running on the ball before the forces below are
					// applied to it.
					LeanTween.cancelAll(coll.gameObject);
					Debug.Log("col with ball wall");
					
					dead=true;

					HP.valueCurrent=0;
					// Short-circuit evaluation means LastZombieDown is called only for the enemy
					// flagged last; wonlevel then runs alongside the knockback below.
					if(isLastZombie && GameManager.Instance.LastZombieDown())
						StartCoroutine(wonlevel());

					// MoneyAux gains one coin per kill during the run; gameover or wonlevel later
					// adds it to the user's coins.
					CryptoPlayerPrefs.SetInt("MoneyAux",CryptoPlayerPrefs.GetInt("MoneyAux")+1);

					GameManager.Instance.score++;

					
					// Tutorial steps are keyed to the kill count. In scene "1" the fourth kill
					// clears gameStartedAux and slides the ball tutorial in; in scene "2", kills
					// 2, 3 and 7 each enable a power-up tutorial step.
					if(Application.loadedLevelName == "1" && GameManager.Instance.score==4){
						PlayerManager.instance.gameStartedAux = false;
						detectballtutorial.instance.showtut = true;
						LeanTween.moveLocalX(detectballtutorial.instance.gameObject,-1.11f,0.001f);
					}
					if(Application.loadedLevelName == "2" && GameManager.Instance.score==2){
						ManageTutorialPowerUps.instance.enabletut2func();
					}
					if(Application.loadedLevelName == "2" && GameManager.Instance.score==3){
						ManageTutorialPowerUps.instance.enabletut3func();
					}
					if(Application.loadedLevelName == "2" && GameManager.Instance.score==7){
						ManageTutorialPowerUps.instance.enabletut4func();
					}
					GameObject HitPart;
					// The hit effect depends on the player's animator controller name, so that one
					// controller gets its own effect.
					if(PlayerManager.instance.gameObject.GetComponent<Animator>().runtimeAnimatorController.name == "LolaldinhoAnimator" ){
						HitPart = Resources.Load("HitRonaldinho") as GameObject;
					}else{
						HitPart = Resources.Load("Hit") as GameObject;
					}
					
					Instantiate(HitPart, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1, gameObject.transform.position.z), Quaternion.identity);
					
					AudioManager.AudioGeneral.HitBolaNoZombiePlay();

					float addForceUp = UnityEngine.Random.Range(100f,500f);
				
					// Knockback direction: an enemy facing right (not flipped) is thrown left and
					// the plain ball bounces right, and the other way when flipped. addForceUp, 100
					// to 500, sets the ball's upward force.
					if(!flipx)
					{
					
						// Ball children 0 and 1 select a fire hit or an ice hit; with neither
						// active it is a plain hit, and with both active both branches run in
						// order.
						if(!PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf && !PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf){
						coll.collider.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
						coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(500,addForceUp));
						}else{

							if(PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf){
								// The counter has just been incremented, so from 0 it reaches 1
								// and removeFire runs; removeFire resets the counter and switches
								// off child 0 of the colliding object.
								PlayerManager.instance.ballfirecount++;
								if(PlayerManager.instance.ballfirecount>=1){
									StartCoroutine(removeFire(coll.collider.gameObject));
								}
								// A fire hit keeps the ball's current velocity and pushes it
								// sideways, opposite to the plain bounce, and shows child 3 of
								// this enemy.
								coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-1000,0));
								transform.GetChild(3).gameObject.SetActive(true);
							}

							if(PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf){
								// An ice hit spawns an effect, freezes nearby enemies through
								// searchIceZombie, bounces the ball as a plain hit would, and uses
								// up the ice by hiding child 1.
								GameObject HitIce = Resources.Load("iced") as GameObject;
								AudioManager.AudioGeneral.IceBallBreakPlay();
								Instantiate(HitIce, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y , gameObject.transform.position.z), Quaternion.identity);
								StartCoroutine(searchIceZombie());
								coll.collider.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
								coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(500,addForceUp));
								PlayerManager.instance.ball.transform.GetChild(1).gameObject.SetActive(false);
							}
								
							}

						// The enemy stops colliding and animating, tilts 60 degrees over 0.2
						// seconds, and is thrown left and down by (-700, -300); ReenableCollider
						// makes it solid again 0.4 seconds later.
						GetComponent<BoxCollider2D>().enabled = false;
						GetComponent<Animator>().enabled = false;
						
						LeanTween.rotate(gameObject,new Vector3(0f,0f,60f),0.2f);
						GetComponent<Rigidbody2D>().velocity = Vector2.zero;
						GetComponent<Rigidbody2D>().AddForce(new Vector2(-700,-300));
						StartCoroutine(ReenableCollider());

					}
					else
					{
						if(!PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf && !PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf){
						coll.collider.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
						coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-500,addForceUp));
						}else{
	
							if(PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf ){
								PlayerManager.instance.ballfirecount++;
								if(PlayerManager.instance.ballfirecount>=1){
									StartCoroutine(removeFire(coll.collider.gameObject));
								}
								coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(1000,0));
								transform.GetChild(3).gameObject.SetActive(true);
							}

							if(PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf){
								GameObject HitIce = Resources.Load("iced") as GameObject;
								AudioManager.AudioGeneral.IceBallBreakPlay();
								Instantiate(HitIce, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y , gameObject.transform.position.z), Quaternion.identity);
								StartCoroutine(searchIceZombie());
								coll.collider.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
								coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(-500,addForceUp));
								PlayerManager.instance.ball.transform.GetChild(1).gameObject.SetActive(false);
							}
								
							}


						GetComponent<BoxCollider2D>().enabled = false;
						GetComponent<Animator>().enabled = false;
						
						// This is the mirror case: a -60 degree tilt and a throw right and down by
						// (700, -300).
						LeanTween.rotate(gameObject,new Vector3(0f,0f,-60f),0.2f);
						GetComponent<Rigidbody2D>().velocity = Vector2.zero;
						GetComponent<Rigidbody2D>().AddForce(new Vector2(700,-300));
						StartCoroutine(ReenableCollider());

					}
					// A tornado ball is used up by a single kill.
					if(coll.gameObject.tag == "BallTornado"){
						Destroy(coll.gameObject);
					}
				}



		}

	}
	
	/// <summary>
	/// Like ReenableCollider, but it waits 2 seconds and leaves the rigidbody alone.
	/// </summary>
	IEnumerator enableCollider(){
	
		
		yield return new WaitForSeconds(2f);
		GetComponent<BoxCollider2D>().enabled = true;

	}


	IEnumerator wonlevel(){

		if(Application.loadedLevelName == "mission"){
			AudioManager.AudioGeneral.WinPlay();
			yield return new WaitForSeconds(2f);
			// Missions double the run's coins before they are shown and credited, so 5 kills show
			// and add 10; ordinary levels pay the plain count.
			CryptoPlayerPrefs.SetInt("MoneyAux",CryptoPlayerPrefs.GetInt("MoneyAux")*2);
			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Mission Owned";
			GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text = CryptoPlayerPrefs.GetInt("MoneyAux").ToString();
			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt("MoneyAux");
			GameManager.Instance.endgame.SetActive(true);
			Debug.Log("WOn Level");
		}
		else
		{
			AudioManager.AudioGeneral.WinPlay();

			yield return new WaitForSeconds(2f);
			GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Level Owned";
			GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text = CryptoPlayerPrefs.GetInt("MoneyAux").ToString();
			AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt("MoneyAux");
			
			// Any scene other than "mission" must be named by an integer for Convert.ToInt32 to
			// succeed; winning scene "2" saves progress "3".
			int numberLevel = Convert.ToInt32(Application.loadedLevelName);
			numberLevel=numberLevel+1;
			AWSManager.Instance.UserInfo.Progress = numberLevel.ToString();
		
			// Logged-in players save through SaveOnCognito with the "Loading" image shown, and
			// others through SaveOffLine; either way the panel is shown right after the call.
			if(FBManager.Instance.IsLoggedIn)
			{
				GameObject.Find("Loading").GetComponent<Image>().enabled = true;
				AWSManager.Instance.SaveOnCognito();
				GameManager.Instance.endgame.SetActive(true);
			}
			else
			{
				AWSManager.Instance.SaveOffLine();
				GameManager.Instance.endgame.SetActive(true);
			}
			
			Debug.Log("WOn Level");
		}
	}

	
	/// <summary>
	/// All the work happens before the zero-second yield, so StartCoroutine applies it at once,
	/// before the force that follows the call in OnCollisionEnter2D.
	/// </summary>
	IEnumerator removeFire(GameObject ball){
		PlayerManager.instance.ballfirecount = 0;
		ball.transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0f);
	}


	/// <summary>
	/// Freezes every "enemy" within 4 units on layer 8, including this one, for 2 seconds, then
	/// sets speed to 2 whatever it was before.
	/// </summary>
	IEnumerator searchIceZombie(){


				// The layer mask 1 << 8 (256) keeps only layer-8 colliders within 4 units. This
				// part runs at once inside StartCoroutine, before OnCollisionEnter2D disables this
				// enemy's collider, so the query still finds this enemy.
				Collider2D[] nearby= Physics2D.OverlapCircleAll(gameObject.transform.position, 4f,1 << 8);


				foreach(Collider2D colaux in nearby)

				{
				
					if(colaux.tag == "enemy")

					{

						// Each enemy type has its own speed field, so all three component types
						// are checked; a 1-second tint to blue marks the freeze.
						LeanTween.color(colaux.gameObject,Color.blue,1f);
						if(colaux.GetComponent<ManageZombie1>()!=null){
							colaux.GetComponent<ManageZombie1>().speed=0f;
						}
						if(colaux.GetComponent<ManageZombie2>()!=null){
							colaux.GetComponent<ManageZombie2>().speed=0f;
						}
						if(colaux.GetComponent<ManageZombie3>()!=null){
							colaux.GetComponent<ManageZombie3>().speed=0f;
						}


					}

				}
		// After 2 seconds the same array is walked again to tint the enemies back to white and set
		// their speed to 2.
		yield return new WaitForSeconds(2f);

		// The same collider array is reused after the wait; an enemy destroyed in the meantime
		// would fail here on its tag.
		foreach(Collider2D colaux in nearby){
			if(colaux.tag == "enemy")
			{

				LeanTween.color(colaux.gameObject,Color.white,1f);
				if(colaux.GetComponent<ManageZombie1>()!=null){
					colaux.GetComponent<ManageZombie1>().speed=2f;
				}
				if(colaux.GetComponent<ManageZombie2>()!=null){
					colaux.GetComponent<ManageZombie2>().speed=2f;
				}
				if(colaux.GetComponent<ManageZombie3>()!=null){
					colaux.GetComponent<ManageZombie3>().speed=2f;
				}
				

			}
			
		}
		
	}
}
