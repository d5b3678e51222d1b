/*
 * Drives the player's kicks in a tap-to-kick game. Each frame after play starts, it moves two
 * detection points to the ball's height, and a tap in the lower screen checks the tapped side for
 * the ball. A hit launches the ball toward the nearest enemy on that side or pushes it with force.
 * In boss fights a tap also checks the right point for a bomb, tweening it to the boss or flagging
 * a miss for one second. Kick coroutines play an animation, return the player to the recorded
 * ground position and restore enemy speed, while game over and revive switch the ball, animator
 * and input flag through the static instance.
 */
using UnityEngine;
using System.Collections;


public class PlayerManager : MonoBehaviour
{
	/// <summary>
	/// Set in Awake to the most recently awakened player; other methods here and outside callers
	/// reach the player through it.
	/// </summary>
	public static PlayerManager instance;

	/// <summary>
	/// True while the tornado power runs; Update ignores taps until removetornado clears it.
	/// </summary>
	public bool usingTornado = false;


	public GameObject ball;

	/// <summary>
	/// Detection points on each side of the player; Update keeps their y at the ball's height so
	/// the overlap checks look at the ball's row.
	/// </summary>
	public Transform detectRight;
	public Transform detectLeft;

	public Animator anim;
	bool grounded = false;

	/// <summary>
	/// Recorded in Awake before any kick moves the player; every kick coroutine snaps the player
	/// back here.
	/// </summary>
	public Vector2 groundPos;
	public Transform staticPlayer;


	/// <summary>
	/// Input gate: Update returns early while false, RemoveShowRevive clears it and callReviveRout
	/// sets it again.
	/// </summary>
	public bool gameStartedAux = false;

	public EnergyBar playerHp;

	public int ballfirecount = 0;
	public GameObject bossbomb;

	public bool FightingBoss;

	/// <summary>
	/// Set by a failed boss-bomb tap and cleared one second later by changemissstatus; while true,
	/// taps skip the bomb check.
	/// </summary>
	public bool Missed;

	public bool hasShootedOnce;

	public GameObject reviveWindow;

	void Start ()
	{
		// Found by name at Start; RemoveShowRevive and ShowVideoHp drive its Animator.
		reviveWindow = GameObject.Find ("ReviveWindow");

	}

	void Awake ()
	{
		instance = this;

		anim = GetComponent<Animator> ();

		groundPos = transform.position;
	}


	public bool level2Tut;

	void OnDrawGizmos ()
	{
		
		Gizmos.DrawSphere (detectRight.position, 1f);
		Gizmos.DrawSphere (detectLeft.position, 1f);
	}

	bool leftfalse;

	public GameObject MissTxt;

	// Update is called once per frame
	void Update ()
	{

		// After game over the ball's velocity is zeroed every frame so it stays still.
		if (GameManager.Instance != null && GameManager.Instance.GameOver && ball!=null) {
			ball.gameObject.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
		}
		
		// On scene "2", nothing below runs until both level2Tut and gameStartedAux are true.
		if(Application.loadedLevelName=="2"){
			if(!level2Tut || (!gameStartedAux && Application.loadedLevelName=="2")){
				return;
			}

		}

		if (!gameStartedAux)
			return;

		if (ball != null) {
			// Only y follows the ball; x stays fixed on each side and z is forced to 1.
			detectRight.position = new Vector3 (detectRight.position.x, ball.transform.position.y, 1);
			detectLeft.position = new Vector3 (detectLeft.position.x, ball.transform.position.y, 1);

		}

		// Runs after the ball alignment, so in a boss fight the right point follows the bomb while
		// the left point still follows the ball.
		if (FightingBoss && bossbomb != null) {
			detectRight.position = new Vector3 (detectRight.position.x, bossbomb.transform.position.y, 1);
		}

		// Taps whose world y is 6 or more are ignored by the condition below.
		Vector3 pos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		
		if (Input.GetMouseButtonDown (0) && gameStartedAux && pos.y<6f && usingTornado==false && !GameManager.Instance.GameOver) {


			// Set by any qualifying tap, whether or not anything is hit.
			hasShootedOnce = true;
			//BOMBA

			if (Missed == false && !GameManager.Instance.GameOver && FightingBoss) {
	
	
				// Mask 1 << 14 limits the search to colliders on layer 14 within radius 1 of the
				// right point.
				Collider2D hitBomb = Physics2D.OverlapCircle (detectRight.position, 1f, 1 << 14);
				
				if (hitBomb != null) {
	
					// A collider on that layer without the bomb tag counts as a miss, the same as
					// finding nothing.
					if (hitBomb.tag=="BossBomb") {
	
	
						GameObject glowParticle = Resources.Load ("Glow") as GameObject; 
	
						Instantiate (glowParticle, hitBomb.gameObject.transform.position, Quaternion.identity);
						anim.SetBool ("kick", true);
						AudioManager.AudioGeneral.ChutoBonecoPlay();
						// The player is lifted 2 units above the bomb; removekick returns it to
						// groundPos.
						transform.position = new Vector2 (transform.position.x, hitBomb.gameObject.transform.position.y + 2.0f);
						StartCoroutine (removekick ());
						// The bomb is tweened in 0.2 s to one unit below the boss.
						LeanTween.moveLocal (hitBomb.gameObject, new Vector2 (ManageZombie4.instance.gameObject.transform.position.x, ManageZombie4.instance.gameObject.transform.position.y - 1), 0.2f);
					} else {
	
						Debug.Log ("Miss");
						MissTxt.SetActive (true);
						Missed = true;
						StartCoroutine (changemissstatus ());
					}
	
	
				} else if (Missed == false) {
							Debug.Log ("Miss");
							MissTxt.SetActive (true);
							Missed = true;
							StartCoroutine (changemissstatus ());
	
				}
			}
	
	
			// Integer division sets the split: width 1080 gives 540, so a tap at x 600 uses the
			// right point; a tap exactly at the midpoint matches neither branch.
			if ((Input.mousePosition.x) > (Screen.width / 2)) {
				Collider2D hit = Physics2D.OverlapCircle (detectRight.position, 1f, 1 << 10);
				
				if (hit != null) {
					
					if (hit.tag == "Ball") {

						AudioManager.AudioGeneral.ChutoBonecoPlay();

						GameObject glowParticle;
						// The hit effect is picked by the animator controller's name; the street
						// effect is parented to the ball so it moves with it.
						if (GetComponent<Animator>().runtimeAnimatorController.name == "LolaldinhoAnimator") {
							
							glowParticle = Resources.Load ("ronaldinhoHit") as GameObject; 
							
							Instantiate (glowParticle, hit.transform.position, Quaternion.identity);
							
						} else if (GetComponent<Animator>().runtimeAnimatorController.name == "StreetAnimator") { 
							
							glowParticle = Resources.Load ("StreetGlow") as GameObject; 
							
							GameObject streetGlowParticle = Instantiate (glowParticle, hit.transform.position, Quaternion.identity) as GameObject;
							streetGlowParticle.transform.parent = ball.transform;
							
						} else if (GetComponent<Animator>().runtimeAnimatorController.name == "BulkkAnimator") { 
							
							glowParticle = Resources.Load ("BulkkGlow") as GameObject;
							
							Instantiate (glowParticle, hit.transform.position, Quaternion.identity);
							
						} else { 
							
							glowParticle = Resources.Load ("Glow") as GameObject; 
							
							Instantiate (glowParticle, hit.transform.position, Quaternion.identity);
						}
						
						
						gameObject.GetComponent<SpriteRenderer> ().flipX = false;
						
						// Above y -0.5 a 50/50 roll picks a bicycle at ball height minus 0.5 or a
						// header one unit to the right; lower balls get a ground kick that lifts
						// the player 2.1 above the ball.
						if (ball.transform.position.y > -0.5) {
							float change = UnityEngine.Random.Range (0, 1f);
							
							if (change < 0.5f) {
								transform.position = new Vector2 (transform.position.x, ball.transform.position.y - 0.5f);
								ball.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
								StartCoroutine (removebike());
							} else {
								
								transform.position = new Vector2 (transform.position.x + 1, ball.transform.position.y - 0.5f);
								ball.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
								StartCoroutine (removehead());
							}
						} else {
							anim.SetBool ("kick", true);
							transform.position = new Vector2 (transform.position.x, ball.transform.position.y + 2.1f);
							StartCoroutine (removekick ());
						}
						
						// Enemies slow to 1 during the kick; the kick coroutines set 5 again about
						// 2.4 to 2.8 s later.
						GameManager.Instance.EnemySpeed = 1f;
						// Looks 12 units right on layer 8; a hit tagged enemy tweens the ball in
						// 0.2 s to one unit below that enemy, otherwise the ball is pushed right
						// with force 1000.
						RaycastHit2D hit2 = Physics2D.Raycast (new Vector2 (staticPlayer.position.x, staticPlayer.position.y), new Vector2 (1, 0f), 12f, 1 << 8);
						Debug.DrawRay (new Vector2 (staticPlayer.position.x, staticPlayer.position.y), new Vector2 (12, 0f), Color.red, 5);
						
						if (hit2.collider != null && hit2.collider.tag == "enemy") {
							LeanTween.moveLocal (ball, new Vector2 (hit2.collider.gameObject.transform.position.x, hit2.collider.gameObject.transform.position.y - 1), 0.2f);
						}
						
						else {
							hit.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
							hit.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (1000f, 0.1f));
						}
						
						
					}
				}
			} 

			// Mirrors the right branch with these differences: the sprite flips, the header moves
			// one unit left, the player goes to the ball's exact height, the ball targets the
			// enemy's exact position, the push is leftward and enemy speed is not lowered here.
			if ((Input.mousePosition.x) < (Screen.width / 2)) {
				Collider2D hit = Physics2D.OverlapCircle (detectLeft.position, 1f, 1 << 10);
				
				
				if (hit != null) { 
					
					if (hit.tag == "Ball") {

						AudioManager.AudioGeneral.ChutoBonecoPlay();

						GameObject glowParticle;
						if (GetComponent<Animator>().runtimeAnimatorController.name == "LolaldinhoAnimator") {
							
							glowParticle = Resources.Load ("ronaldinhoHit") as GameObject; 
							
							Instantiate (glowParticle, hit.transform.position, Quaternion.identity);
							
						} else if (GetComponent<Animator>().runtimeAnimatorController.name == "StreetAnimator") { 
							
							glowParticle = Resources.Load ("StreetGlow") as GameObject; 
							
							GameObject streetGlowParticle = Instantiate (glowParticle, hit.transform.position, Quaternion.identity) as GameObject;
							streetGlowParticle.transform.parent = ball.transform;
							
						} else if (GetComponent<Animator>().runtimeAnimatorController.name == "BulkkAnimator") { 
							
							glowParticle = Resources.Load ("BulkkGlow") as GameObject;
							
							Instantiate (glowParticle, hit.transform.position, Quaternion.identity);
							
						} else { 
							
							glowParticle = Resources.Load ("Glow") as GameObject; 
							
							Instantiate (glowParticle, hit.transform.position, Quaternion.identity);
						}
	
						gameObject.GetComponent<SpriteRenderer> ().flipX = true;
						
						if ( ball.transform.position.y>-0.5) {
							float change = UnityEngine.Random.Range (0, 1f);
							
							if (change < 0.5f) {
								transform.position = new Vector2 (transform.position.x -1f, ball.transform.position.y );
								ball.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
								StartCoroutine (removehead ());
							} else {
								
								transform.position = new Vector2 (transform.position.x, ball.transform.position.y );
								ball.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
								StartCoroutine (removebike ());
							}
						} else {
							anim.SetBool ("kick", true);
							transform.position = new Vector2 (transform.position.x, ball.transform.position.y + 2.1f);
							StartCoroutine (removekick ());
						}
						

						RaycastHit2D hit2 = Physics2D.Raycast (new Vector2 (staticPlayer.position.x, staticPlayer.position.y), new Vector2 (-1, 0f), 12f, 1 << 8);
						Debug.DrawRay (new Vector2 (staticPlayer.position.x, staticPlayer.position.y), new Vector2 (-12, 0f), Color.red, 5);
						
						if (hit2.collider != null && hit2.collider.tag == "enemy") {
							LeanTween.moveLocal (ball, new Vector2 (hit2.collider.gameObject.transform.position.x, hit2.collider.gameObject.transform.position.y  ), 0.2f);
						} 
						
						else {
							hit.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
							hit.GetComponent<Rigidbody2D> ().AddForce (new Vector2 (-1000f, 0.1f));
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Closes the revive window, stops walking, freezes the player animator, hides the ball and
	/// blocks input before running gameover.
	/// </summary>
	public void RemoveShowRevive(){

		reviveWindow.GetComponent<Animator> ().SetBool ("ShowSkins", false);
		GameManager.Instance.canWalk = false;
		instance.gameObject.GetComponent<Animator> ().enabled = false;

		instance.ball.GetComponent<Rigidbody2D> ().isKinematic = true;
		instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
		instance.gameStartedAux = false;

		StartCoroutine (gameover ());

	}

	public IEnumerator gameover(){

		AudioManager.AudioGeneral.LosePlay();
					
		// Stops collisions between layers 8 and 10, the layers the enemy raycasts and ball
		// overlaps use.
		Physics2D.IgnoreLayerCollision( 8, 10 );
		instance.ball.gameObject.GetComponent<Rigidbody2D> ().isKinematic = true;
		instance.ball.gameObject.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		instance.ball.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		instance.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		GameManager.Instance.GameOver=true;

		// Hides every cloned enemy bar under the canvas.
		foreach(Transform children in GameManager.Instance.canvas.transform){

			if(children.name=="enemybar(Clone)"){
				children.gameObject.SetActive(false);
			}
		}

		// Both branches fill the end panel the same way except for the title: child 2 shows the
		// MoneyAux coins, child 1 the title, and child 4's button is disabled.
		if(Application.loadedLevelName=="mission"){
				GameManager.Instance.endgame.transform.GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = CryptoPlayerPrefs.GetInt ("MoneyAux").ToString ();
				// The run's MoneyAux value is added to the user's coin total.
				AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt ("MoneyAux");
				GameManager.Instance.endgame.transform.GetChild (1).GetComponent<UnityEngine.UI.Text> ().text = "Mission Failed";
				GameManager.Instance.endgame.transform.GetChild (4).GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
		else{
				GameManager.Instance.endgame.transform.GetChild (2).GetComponent<UnityEngine.UI.Text> ().text = CryptoPlayerPrefs.GetInt ("MoneyAux").ToString ();
				AWSManager.Instance.UserInfo.Coins += CryptoPlayerPrefs.GetInt ("MoneyAux");
				GameManager.Instance.endgame.transform.GetChild (1).GetComponent<UnityEngine .UI.Text> ().text = "Level Failed";
				GameManager.Instance.endgame.transform.GetChild (4).GetComponent<UnityEngine.UI.Button>().interactable = false;
		}
	
	instance.ball.GetComponent<SpriteRenderer> ().enabled = false;
	instance.detectLeft.GetComponent<SpriteRenderer>().enabled = false;
	instance.detectRight.GetComponent<SpriteRenderer>().enabled = false;

	InitScript.Instance.moveUpInfosPowerUps();



	// The end panel appears one second after the game-over state is set.
	yield return new WaitForSeconds(1f);
	GameManager.Instance.endgame.SetActive(true);

	}

	public void ShowVideoHp(){
		reviveWindow.GetComponent<Animator> ().SetBool ("ShowSkins", false);
		// Closes the revive window and starts a rewarded ad for health.
		InitScript.Instance.ShowRewardedAdHP ();
	}

	public void callRevive(){
		StartCoroutine(callReviveRout());
	}

	/// <summary>
	/// After 0.1 s, each enemy within 6 units gets an impulse of 10 away from the player's side
	/// before the tornado starts.
	/// </summary>
	public IEnumerator callReviveRout(){
		yield return new WaitForSeconds(0.1f);
		Collider2D[] nearby = Physics2D.OverlapCircleAll(new Vector3 (transform.position.x,transform.position.y,0), 6f, 1 << 8);
		foreach (Collider2D colaux in nearby){
			if(colaux.tag=="enemy"){
				if(colaux.gameObject.transform.position.x<transform.position.x)
					colaux.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3 (-10,0,0),ForceMode2D.Impulse);
				else
					colaux.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3 (10,0,0),ForceMode2D.Impulse);
			}
		}
		UseTornadoPower ();
		// removetornado finishes at 1.3 s, so the ball is active again before this 1.5 s wait ends
		// and input returns.
		yield return new WaitForSeconds(1.5f);
		GameManager.Instance.canWalk = true;

		instance.gameObject.GetComponent<Animator> ().enabled = true;

		instance.ball.GetComponent<Rigidbody2D> ().isKinematic = false;
		instance.ball.GetComponent<SpriteRenderer> ().enabled = true;
		instance.gameStartedAux = true;
		// The ball is put back at the player's position.
		ball.transform.position = transform.position;
	}
	
	public void UseTornadoPower() {
		LeanTween.alpha (instance.gameObject, 0, 0.1f);
		instance.usingTornado = true;
		instance.ball.SetActive(false);
		// The ball is deactivated and parked at (0, -5) while the player's child at index 1 is
		// shown.
		instance.ball.transform.position = new Vector2 (0, -5);
		instance.transform.GetChild (1).gameObject.SetActive (true);

		AudioManager.AudioGeneral.TornadoPlay();

		StartCoroutine (removetornado ());
	}
	

	/// <summary>
	/// Four 0.2 s waits plus 0.5 s give 1.3 s before the ball, player alpha and child reset.
	/// </summary>
	public IEnumerator removetornado() {
		int i = 0;
		while(i < 4) {
			yield return new WaitForSeconds(0.2f);
			i++;
		}
		yield return new WaitForSeconds(0.5f);
		instance.usingTornado = false;
		instance.ball.SetActive(true);
		LeanTween.alpha (instance.gameObject, 1, 0.1f);
		instance.transform.GetChild (1).gameObject.SetActive (false);
	}

	/// <summary>
	/// Kick ends at 0.1 s, the player is back on the ground at 0.4 s, and enemy speed returns to 5
	/// at 2.4 s.
	/// </summary>
	public IEnumerator removekick(){

		yield return new WaitForSeconds(0.1f);
		anim.SetBool ("kick", false);
		yield return new WaitForSeconds(0.3f);
		transform.position = groundPos;
		yield return new WaitForSeconds(2f);
		GameManager.Instance.EnemySpeed = 5f; 
	}

	/// <summary>
	/// Also clears the kick and head flags; ground at 0.8 s and enemy speed 5 at 2.8 s.
	/// </summary>
	public IEnumerator removebike(){
		anim.SetBool ("bike", true);
		yield return new WaitForSeconds(0.5f);
		anim.SetBool ("bike", false);
		anim.SetBool ("kick", false);
		anim.SetBool ("head", false);
		yield return new WaitForSeconds(0.3f);
		transform.position = groundPos;
		yield return new WaitForSeconds(2f);
		GameManager.Instance.EnemySpeed = 5f ;
	}

	/// <summary>
	/// Header: ground at 0.4 s, enemy speed 5 at 2.4 s.
	/// </summary>
	public IEnumerator removehead(){
		anim.SetBool ("head", true);
		yield return new WaitForSeconds(0.1f);
		anim.SetBool ("head", false);
		yield return new WaitForSeconds(0.3f);
		transform.position = groundPos;
		yield return new WaitForSeconds(2f);
		GameManager.Instance.EnemySpeed = 5f;
	}

	/// <summary>
	/// Shows the given object for 0.1 s, then hides it.
	/// </summary>
	public IEnumerator removekickParticle(GameObject obj){
		obj.SetActive (true);
		yield return new WaitForSeconds (0.1f);
		obj.SetActive (false);
	}

	/// <summary>
	/// Ends the one-second miss window started by a failed bomb tap.
	/// </summary>
	public IEnumerator changemissstatus(){
		yield return new WaitForSeconds (1f);
		Missed = false;
		MissTxt.SetActive (false);
	}

	}
