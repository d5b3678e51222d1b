/*
 * Drives one enemy that walks toward the object named Player and bites it when within 3 units. A
 * self-restarting coroutine hides it at intervals, and while hidden it can neither move nor be
 * hit. A hit by a ball kills it, pays 7 MoneyAux and one score point, knocks the body and the ball
 * apart, and applies the fire or ice variant, the ice one freezing nearby enemies. Bites take 20
 * from the player's HP; at zero a bite opens the revive window once, or else runs the game-over
 * sequence. GameManager's canWalk and GameOver flags and this zombie's dead flag gate every step,
 * and Hero must be found in Start before Update runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ManageZombie5 : MonoBehaviour
{
     /// <summary>
     /// Only written here: a lethal ball hit sets its valueCurrent to 0.
     /// </summary>
     public EnergyBar HP;
	 public GameObject Hero;
	 /// <summary>
	 /// Set only by a ball hit; once true, Update skips movement and attacks, the invisibility
	 /// chain stops and roars are muted.
	 /// </summary>
	 public bool dead;
	 bool attack;
	 bool gonearIchigo;
	 bool colliding;
     /// <summary>
     /// Fixed in Start from the spawn side and never changed here, so it keeps choosing every
     /// knockback direction even after the zombie walks past the hero.
     /// </summary>
     bool flipx;
	 public Text txt;
	 /// <summary>
	 /// When true, a kill also asks GameManager.LastZombieDown whether the level is won.
	 /// </summary>
	 public bool isLastZombie;
	public float speed;
	/// <summary>
	/// Cooldown latch: Update clears it when a bite starts and AttackRout sets it again 2 s later,
	/// so Update starts at most one bite per 2 s.
	/// </summary>
	public bool canHit;

	/// <summary>
	/// True during the hidden phase; Update neither walks nor attacks and ball hits are ignored
	/// while it is set.
	/// </summary>
	public bool GoInvisible;
	/// <summary>
	/// Seconds each hidden phase lasts.
	/// </summary>
	public float InvisibleTime;
	public bool hasCollided;

	public GameObject reviveWindow;
	GameObject FBaux;

     /// <summary>
     /// One cycle is 2.3 s visible then InvisibleTime hidden, after which it starts itself again;
     /// e.g. InvisibleTime 1.5 gives a 3.8 s period. The checks at the start and after the hidden
     /// phase end the chain on death or game over.
     /// </summary>
     public  IEnumerator	GoInvisibleFunc()
	{
		if(dead || GameManager.Instance.GameOver)
		{
			yield break;
		}

		// Each cycle starts visible: hide animation off and flag cleared so Update walks again.
		GetComponent<Animator>().SetBool("Desmonta",false);
		GoInvisible = false;
		// The two waits together make the 2.3 s visible phase.
		yield return new WaitForSeconds(0.3f);
		yield return new WaitForSeconds(2f);
		// Kinematic plus disabled collider lets balls pass through while hidden; both are restored
		// (the collider only while alive) before the dead check so a stopped cycle never leaves a
		// living zombie untouchable.
		GetComponent<Rigidbody2D>().isKinematic = true;
		gameObject.GetComponent<BoxCollider2D>().enabled = false;
		GoInvisible = true;
		GetComponent<Animator>().SetBool("Desmonta",true);
		yield return new WaitForSeconds(InvisibleTime);
		
		GetComponent<Rigidbody2D>().isKinematic = false;

		gameObject.GetComponent<BoxCollider2D>().enabled = !dead;

		if(dead || GameManager.Instance.GameOver)
		{
			yield break;
		}


		// The next cycle runs as a new coroutine instead of as a loop inside this one.
		StartCoroutine( GoInvisibleFunc());
	}


	 /// <summary>
	 /// Finds the revive window and the player by name, so both must exist when the zombie spawns;
	 /// Update dereferences Hero every frame.
	 /// </summary>
	 void Start()
	{
		reviveWindow = GameObject.Find("ReviveWindow");
		StartCoroutine( GoInvisibleFunc());
		canHit = true;
		Hero = GameObject.Find("Player");

		// The sprite is flipped when the zombie spawns to the hero's right, so it faces left
		// toward the hero.
		if(transform.position.x > Hero.transform.position.x)
		{
			GetComponent<SpriteRenderer>().flipX = true;
			flipx = true;
		}
		else
		{
			GetComponent<SpriteRenderer>().flipX = false;
			flipx = false;
		}

		// These layer-pair settings are global to the physics world: layer 8 ignores layers 8, 9,
		// 11 and 12 and collides with 10, and every zombie applies them again. gameover later sets
		// the 8–10 pair to ignore.
		Physics2D.IgnoreLayerCollision(8,9,true);
		Physics2D.IgnoreLayerCollision(8,8,true);
		Physics2D.IgnoreLayerCollision(8,10,false);
		Physics2D.IgnoreLayerCollision(8,11,true);
		Physics2D.IgnoreLayerCollision(8,12,true);

		// The first roar check comes after 4–10 s and then repeats every 4–30 s; each range is
		// drawn once per zombie, so each zombie keeps a fixed interval.
		InvokeRepeating("ZombieRoar",UnityEngine.Random.Range(4f,10f),UnityEngine.Random.Range(4f,30f)); 
		
		
	}

	/// <summary>
	/// InvokeRepeating keeps firing after death, so the dead and canWalk checks keep a dead or
	/// paused zombie silent.
	/// </summary>
	void ZombieRoar ()
	{
		if (!dead && GameManager.Instance.canWalk) {
			AudioManager.AudioGeneral.ZombieRoarPlay ();
		}
	}

	

	/// <summary>
	/// While canWalk is false the animator is disabled, freezing the pose; otherwise the zombie
	/// steps toward the hero until within 3 units and then starts a bite.
	/// </summary>
	void Update()
	{
		if(GameManager.Instance.canWalk)
		{

		if(dead)
		{
			// Keeps a dead body under physics so the knockback force can move it.
			GetComponent<Rigidbody2D>().isKinematic = false;
		}
         
		// Runs before the dead check, so a fallen dead body gets its collider back once it reaches
		// y -12.
		if(transform.position.y <= -12)
		{
			GetComponent<BoxCollider2D>().enabled = true;
		}

		// Also before the dead check: on game over every zombie, dead or alive, hides its sprite
		// and starts a fade of the player each frame.
		if(GameManager.Instance.GameOver)
		{
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			LeanTween.alpha(PlayerManager.instance.gameObject,0f,1f);
		}

         if(dead )
		 {
			 return;
		 }

		 if(GameManager.Instance.GameOver)
		 {
			 return;
		 }

		// Turned back on every frame because a ball hit and the paused branch disable it.
		GetComponent<Animator>().enabled = true;

		
		
	
		// Scene-view aid only: a 4-unit red ray from 2 units above the pivot, pointing in the
		// facing direction.
		if(flipx)
		{
		Vector3 convergedPoint = transform.TransformPoint(Vector3.zero);	
		Debug.DrawRay(new Vector3(convergedPoint.x, convergedPoint.y + 2f, 0), new Vector3(-4, 0, 0), Color.red);
		}
		else
		{
		Vector3 convergedPoint = transform.TransformPoint(Vector3.zero);	
		Debug.DrawRay(new Vector3(convergedPoint.x, convergedPoint.y + 2f, 0), new Vector3(4, 0, 0), Color.red);
		}


		// Two mirrored blocks, one for each side of the hero; at equal x neither runs. The
		// distance uses x and y, so a hero far above or below still counts as far.
		if(transform.position.x > Hero.transform.position.x && !GoInvisible)
		{
			float dist = Vector2.Distance(Hero.transform.position,transform.position);
			if(dist > 3f && !GameManager.Instance.GameOver)
			{
				// Local-space step; e.g. speed 2 at 60 fps moves about 0.033 units per frame.
				transform.Translate(-Vector3.right * Time.deltaTime * speed);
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

		if(transform.position.x < Hero.transform.position.x && !GoInvisible)
		{
			float dist = Vector2.Distance(Hero.transform.position,transform.position);
			if(dist > 3f && !GameManager.Instance.GameOver)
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
		else
		{
			GetComponent<Animator>().enabled = false;
		}

	}

	/// <summary>
	/// One bite removes 20 HP and spawns a bite effect near the player. At 0 or below it freezes
	/// play and offers the revive or runs game over. E.g. from 100 HP the fifth bite, at least 8 s
	/// after the first, reaches 0.
	/// </summary>
	public IEnumerator AttackRout()
	{

		PlayerManager.instance.playerHp.valueCurrent -= 20;
					
				
		// Effect height is random between -5 and -2; x and z follow the player.
		float randomY = UnityEngine.Random.Range(-5f,-2f);
		GameObject HitPart = Resources.Load("bite") as GameObject;
		Instantiate(HitPart,new Vector3(PlayerManager.instance.transform.position.x, randomY,PlayerManager.instance.transform.position.z),Quaternion.identity);


		if(PlayerManager.instance.playerHp.valueCurrent <= 0)
		{
			// The revive is offered once per run and only when a rewarded ad is ready; usedRevive
			// is set before the window shows. In every other case the same freeze runs and then
			// gameover.
			if(Advertisement.IsReady("rewardedVideoZone")   &&  !GameManager.Instance.usedRevive    )
			{
				GameManager.Instance.usedRevive = true;
				// Freeze: walking stops, the player animator pauses, and the ball becomes
				// kinematic and hidden.
				GameManager.Instance.canWalk = false;
				PlayerManager.instance.gameObject.GetComponent<Animator>().enabled = false;
				PlayerManager.instance.ball.GetComponent<Rigidbody2D>().isKinematic = true;
				PlayerManager.instance.ball.GetComponent<SpriteRenderer>().enabled = false;
				PlayerManager.instance.gameStartedAux = false;
				//show window revive
				reviveWindow.GetComponent<Animator>().SetBool("ShowSkins", true);
				

			}
			else
			{
				GameManager.Instance.canWalk = false;
				PlayerManager.instance.gameObject.GetComponent<Animator>().enabled = false;
				PlayerManager.instance.ball.GetComponent<Rigidbody2D>().isKinematic = true;
				PlayerManager.instance.ball.GetComponent<SpriteRenderer>().enabled = false;
				PlayerManager.instance.gameStartedAux = false;
				StartCoroutine(gameover());
			}
			
		}

		yield return new WaitForSeconds(2f);
		canHit = true;



	}

	/// <summary>
	/// Ends a lost run: lose sound, no more layer 8–10 collisions, the ball stopped and hidden,
	/// GameOver set, enemy bars hidden, the end screen filled with this run's MoneyAux (also added
	/// to Coins), and shown 1 s later.
	/// </summary>
	public IEnumerator gameover()
	{
		
		AudioManager.AudioGeneral.LosePlay();
        Physics2D.IgnoreLayerCollision(8,10,true);
		PlayerManager.instance.ball.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
		PlayerManager.instance.ball.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		PlayerManager.instance.ball.gameObject.GetComponent<SpriteRenderer>().enabled = false;

        // Once set, every zombie's Update hides its sprite and stops acting.
        GameManager.Instance.GameOver = true;

		// Enemy bars are matched by their exact instantiated name.
		foreach (Transform child in GameManager.Instance.canvas.transform) {
			if(child.name == "enemybar(Clone)")
			{
				child.gameObject.SetActive(false);
			}
		}

		// Branches differ only in the heading. End-screen children by index: 1 is the heading, 2
		// the money text, 4 a button disabled on failure.
		if(Application.loadedLevelName == "mission")
			{
				GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text =  CryptoPlayerPrefs.GetInt("MoneyAux").ToString();
				AWSManager.Instance.UserInfo.Coins  = AWSManager.Instance.UserInfo.Coins + CryptoPlayerPrefs.GetInt("MoneyAux");


				GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Mission Failed";
				GameManager.Instance.endgame.transform.GetChild(4).GetComponent<Button>().interactable = false;
			}
			else
			{
				GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text =  CryptoPlayerPrefs.GetInt("MoneyAux").ToString();
				AWSManager.Instance.UserInfo.Coins  = AWSManager.Instance.UserInfo.Coins + CryptoPlayerPrefs.GetInt("MoneyAux");

				GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Level Failed";
				GameManager.Instance.endgame.transform.GetChild(4).GetComponent<Button>().interactable = false;
			}


		PlayerManager.instance.ball.GetComponent<SpriteRenderer>().enabled = false;
		PlayerManager.instance.detectLeft.GetComponent<SpriteRenderer>().enabled = false;
		PlayerManager.instance.detectRight.GetComponent<SpriteRenderer>().enabled = false;

		InitScript.Instance.moveUpInfosPowerUps();
        
		// The end screen appears 1 s after everything else has run.
		yield return new WaitForSeconds(1f);
		GameManager.Instance.endgame.SetActive(true);
	
	}



	/// <summary>
	/// A Ball or BallTornado hit kills the zombie unless it is hidden or the game is over; flipx
	/// sets the direction of the ball rebound, the fire push, the body tilt and the knockback.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Ball" || coll.gameObject.tag == "BallTornado")
		{

		if(!GameManager.Instance.GameOver && !GoInvisible)
		{
		// Stops tweens on the ball before forces are applied to it.
		LeanTween.cancelAll(coll.gameObject);
		Debug.Log("col with ball wall");

		// Marked dead first, so Update, the roar and the invisibility chain stop acting from now
		// on.
		dead = true;
		
		HP.valueCurrent = 0;
		// && short-circuits, so LastZombieDown is called only for the last zombie, and the win
		// starts only when it returns true.
		if(isLastZombie && GameManager.Instance.LastZombieDown())
			StartCoroutine(wonlevel());
		AudioManager.AudioGeneral.HitBolaNoZombiePlay();
		// Each kill adds 7; e.g. three kills make 21, which wonlevel doubles to 42 in a mission.
		CryptoPlayerPrefs.SetInt("MoneyAux",CryptoPlayerPrefs.GetInt("MoneyAux") + 7);
		GameManager.Instance.score++;

		GameObject Hit;

		// The hit effect is chosen by the player's animator controller name.
		if(PlayerManager.instance.gameObject.GetComponent<Animator>().runtimeAnimatorController.name == "LolaldinhoAnimator")
		{
			 Hit = Resources.Load("HitRonaldinho") as GameObject;
		}
		else
		{
			Hit = Resources.Load("Hit") as GameObject;
		}

		

		Instantiate(Hit,new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1f,gameObject.transform.position.z),Quaternion.identity);


		// Upward part of the ball's rebound, drawn once per hit between 100 and 500.
		float addForceUp = UnityEngine.Random.Range(100f,500f);
		// !flipx means the zombie spawned left of the hero: the ball goes right (+500), the body
		// is thrown left (-700) and tilted +60°; the else branch mirrors every x sign and the
		// tilt.
		if(!flipx)
		{
					// Ball children 0 and 1 gate the fire and ice handling below; with neither
					// active the ball's velocity is reset and it just rebounds.
					if(!PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf && !PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf)
					{
					coll.collider.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(500,addForceUp));
					}
					else
					{
						if(PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf)
						{
							// After the increment the count is at least 1 whenever it started at
							// 0, so removeFire turns off the colliding ball's child 0 and resets
							// the count.
							PlayerManager.instance.ballfirecount++;
							if(PlayerManager.instance.ballfirecount >= 1)
							{
								StartCoroutine(removeFire(coll.collider.gameObject));
							}
							// Fire keeps the ball's velocity, adds a 1000 push opposite to the
							// plain rebound and turns on child 3 of the zombie.
							coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(-1000,0));
							transform.GetChild(3).gameObject.SetActive(true);
						}


						if(PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf)
						{
						// Ice spawns its effect and sound, slows enemies within 4 units for 2 s,
						// rebounds the ball like the plain case and turns the ice child off. If
						// both children are active, the fire and ice blocks both run.
						GameObject HitIce = Resources.Load("iced") as GameObject;
						AudioManager.AudioGeneral.IceBallBreakPlay();
						Instantiate(HitIce, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y,gameObject.transform.position.z),Quaternion.identity);
					    StartCoroutine(searchIceZombie());
						coll.collider.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
						coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(500,addForceUp));
						PlayerManager.instance.ball.transform.GetChild(1).gameObject.SetActive(false);
						}
						
					}

					

			// Collider off so the body passes through everything until Update re-enables it below
			// y -12.
			GetComponent<BoxCollider2D>().enabled = false;

			
		
		GetComponent<Animator>().enabled = false;

		// A 60° tilt over 0.2 s while a (-700,-300) force throws the body down and away.
		LeanTween.rotate(gameObject,new Vector3(0,0,60),0.2f);
		
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		GetComponent<Rigidbody2D>().AddForce( new Vector2(-700,-300));
		}
		else
		{
					if(!PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf && !PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf)
					{
					coll.collider.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
					coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(-500,addForceUp));
					}
					else
					{
						if(PlayerManager.instance.ball.transform.GetChild(0).gameObject.activeSelf)
						{
						PlayerManager.instance.ballfirecount++;
						if(PlayerManager.instance.ballfirecount >= 1)
						{
							StartCoroutine(removeFire(coll.collider.gameObject));
						}
						coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(1000,0));
						transform.GetChild(3).gameObject.SetActive(true);
						}

						if(PlayerManager.instance.ball.transform.GetChild(1).gameObject.activeSelf)
						{
						GameObject HitIce = Resources.Load("iced") as GameObject;
						AudioManager.AudioGeneral.IceBallBreakPlay();

                        Instantiate(HitIce, new Vector3(gameObject.transform.position.x, gameObject.transform.position.y,gameObject.transform.position.z),Quaternion.identity);
					    StartCoroutine(searchIceZombie());
						coll.collider.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
						coll.collider.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(-500,addForceUp));
						PlayerManager.instance.ball.transform.GetChild(1).gameObject.SetActive(false);
						}
						
					}

		GetComponent<BoxCollider2D>().enabled = false;

		

		GetComponent<Animator>().enabled = false;
		LeanTween.rotate(gameObject,new Vector3(0,0,-60),0.2f);
		
		GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		GetComponent<Rigidbody2D>().AddForce( new Vector2(700,-300));
		}

		// A tornado ball is destroyed by the kill; a normal ball stays and keeps bouncing.
		if(coll.gameObject.tag == "BallTornado")
		{
			Destroy(coll.gameObject);
		}
		}
		

		}
	}

	IEnumerator enableCollider()
	{
		yield return new WaitForSeconds(0.5f);
		GetComponent<BoxCollider2D>().enabled = true;
	}


	/// <summary>
	/// Runs the win after a 2 s wait that follows the win sound. A mission doubles MoneyAux before
	/// showing it and adding it to Coins. A numbered level adds it unchanged, stores the next level
	/// as progress, then saves through SaveOnCognito when IsLoggedIn, otherwise through
	/// SaveOffLine.
	/// </summary>
	IEnumerator wonlevel()
	{
		if(Application.loadedLevelName == "mission")
		{
		AudioManager.AudioGeneral.WinPlay();
		yield return new WaitForSeconds(2f);
		CryptoPlayerPrefs.SetInt("MoneyAux",CryptoPlayerPrefs.GetInt("MoneyAux") *2);
		GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Mission Owned";
		GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text =  CryptoPlayerPrefs.GetInt("MoneyAux").ToString();
		AWSManager.Instance.UserInfo.Coins  = AWSManager.Instance.UserInfo.Coins + CryptoPlayerPrefs.GetInt("MoneyAux");

		GameManager.Instance.endgame.SetActive(true);
		
		Debug.Log("WOn Level");
		}
		else
		{

		AudioManager.AudioGeneral.WinPlay();
		yield return new WaitForSeconds(2f);

		GameManager.Instance.endgame.transform.GetChild(1).GetComponent<Text>().text = "Level Owned";
		GameManager.Instance.endgame.transform.GetChild(2).GetComponent<Text>().text =  CryptoPlayerPrefs.GetInt("MoneyAux").ToString();
		AWSManager.Instance.UserInfo.Coins  = AWSManager.Instance.UserInfo.Coins + CryptoPlayerPrefs.GetInt("MoneyAux");

		// Outside the mission, the scene name must be a number: scene "4" stores progress "5", and
		// a non-numeric name makes Convert.ToInt32 throw FormatException.
		int numberLevel = Convert.ToInt32(Application.loadedLevelName);

		numberLevel = numberLevel + 1;
		AWSManager.Instance.UserInfo.Progress = numberLevel.ToString();
		
		
		if(FBManager.Instance.IsLoggedIn)
		{
	  	 // The object named Loading shows its image while SaveOnCognito runs.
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
	/// Clears the shared fire counter and turns off child 0 of the given ball; both happen before
	/// the zero-second wait.
	/// </summary>
	IEnumerator removeFire(GameObject ball)
	{
		PlayerManager.instance.ballfirecount = 0;
		ball.transform.GetChild(0).gameObject.SetActive(false);
		yield return new WaitForSeconds(0f);
	}

	/// <summary>
	/// Freezes every collider tagged enemy on layer 8 within 4 units: blue tint and speed 0 on any
	/// ManageZombie1, 2 or 3, then after 2 s a white tint and speed 2. The list is taken once, so
	/// later arrivals are untouched, and the restore writes 2 whatever each speed was before.
	/// </summary>
	IEnumerator searchIceZombie()
	{
	
		Collider2D[] nearby = Physics2D.OverlapCircleAll(gameObject.transform.position, 4, 1 << 8);
				foreach (Collider2D colaux in nearby)
				{
					if(colaux.tag == "enemy")
					{
						LeanTween.color(colaux.gameObject,Color.blue,1f);
						if(colaux.GetComponent<ManageZombie1>()!=null)
						{
							 colaux.GetComponent<ManageZombie1>().speed =0f;
						}	
						if(colaux.GetComponent<ManageZombie2>()!=null)
						{
							 colaux.GetComponent<ManageZombie2>().speed =0f;
						}
						if(colaux.GetComponent<ManageZombie3>()!=null)
						{
							 colaux.GetComponent<ManageZombie3>().speed =0f;
						}
					}
                }

		yield return new WaitForSeconds(2f);
				foreach (Collider2D colaux in nearby)
				{
					if(colaux.tag == "enemy")
					{
						LeanTween.color(colaux.gameObject,Color.white,1f);
						if(colaux.GetComponent<ManageZombie1>()!=null)
						{
							 colaux.GetComponent<ManageZombie1>().speed =2f;
						}	
						if(colaux.GetComponent<ManageZombie2>()!=null)
						{
							 colaux.GetComponent<ManageZombie2>().speed =2f;
						}
						if(colaux.GetComponent<ManageZombie3>()!=null)
						{
							 colaux.GetComponent<ManageZombie3>().speed =2f;
						}
					}
                }

		
	}
}
