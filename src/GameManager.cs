/*
 * Spawns a level's zombies over time and records when the level is won. Start resets MoneyAux and
 * picks a spawn coroutine by scene name: in the scene named mission, initMission spawns a random
 * number of random enemyMission prefabs at random sides and intervals; in any other scene,
 * initgame walks the parallel enemy, side and timetowait arrays in order. Each spawned zombie gets
 * its own health bar under the canvas, and one zombie is flagged isLastZombie. When that zombie
 * falls, LastZombieDown sets Won and either calls in ManageZombie4 or clears canWalk.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class GameManager : MonoBehaviour {

	public Transform spawnLeft;
	public Transform spawnRight;
	public int numberSpawned;
	/// <summary>
	/// Set in Start to this component, so it is null until some GameManager has run Start, and a
	/// later one's Start replaces it.
	/// </summary>
	public static GameManager Instance;
	public int maxEnemiesLevel;
	public Text maxEnemiesLeveltxt;
	public Text LoseTxt;
	public Text ScoreTxt;
	public int score;
	public float EnemySpeed;
	public bool GameStarted;
	public bool HasABoss;
	/// <summary>
	/// Prefabs for a non-mission level, spawned in array order; side and timetowait are read with
	/// the same index, so both must be at least this long.
	/// </summary>
	public GameObject[] enemy;
	/// <summary>
	/// True spawns the enemy at the same index at spawnLeft, false at spawnRight.
	/// </summary>
	public bool[] side;
	/// <summary>
	/// Seconds initgame waits after spawning the enemy at the same index, before it spawns the
	/// next.
	/// </summary>
	public float[] timetowait;
	/// <summary>
	/// Level progress bar: its max is the number of spawns minus one, and valueCurrent drops by one
	/// on each spawn.
	/// </summary>
	public EnergyBar ProgressBar;
	public int defeatedEnemy;
	/// <summary>
	/// Set by LastZombieDown; once true, later calls to it return false at once.
	/// </summary>
	public bool Won;
	/// <summary>
	/// Both spawn coroutines check this after each wait and stop spawning once it is true.
	/// </summary>
	public bool GameOver;
	public Text level;
	public GameObject Enemybar;
	public GameObject canvas;
	public GameObject endgame;
	public Transform canvasobj;
	/// <summary>
	/// Set true in Start; LastZombieDown clears it when a level without a boss is won.
	/// </summary>
	public bool canWalk;
	public bool usedRevive;
	public bool spawnboss;
	public GameObject lastzombieobj;
	/// <summary>
	/// Counts spawns; in initgame it equals the loop index while the isLastZombie tests run,
	/// because it is increased only after them.
	/// </summary>
	private int counterenemy;
	/// <summary>
	/// Drawn in initMission with the int overload of Random.Range(10, 40), so it is 10 to 39.
	/// </summary>
	public  int QtZombies;
	/// <summary>
	/// Indexed with Random.Range(0, 8), which gives 0 to 7, so this needs at least eight entries.
	/// </summary>
	public GameObject[] enemyMission;
	// Use this for initialization
	void Start () {
		canWalk = true;
		AudioManager.AudioGeneral.ApitoComecarJogoPlay();
		// MoneyAux is reset to 0 at every level start, in both modes.
		CryptoPlayerPrefs.SetInt ("MoneyAux", 0);
		// Only the scene named mission uses random spawns; every other scene uses the fixed
		// arrays.
		if (Application.loadedLevelName != "mission") {
			EnemySpeed = 5;
			Instance = GetComponent<GameManager> ();
			StartCoroutine (initgame ());
			// StartCoroutine runs initgame up to its first yield first, so the first enemy has
			// already spawned and taken one off valueCurrent before this max is set; with 5
			// enemies the max becomes 4.
			ProgressBar.valueMax = enemy.Length - 1;
		} else {
			Instance = GetComponent<GameManager> ();
			StartCoroutine (initMission ());
		}

	}
	/// <summary>
	/// Spawns QtZombies enemies, counting i down to 1, with a random 0.5 to 5 second wait after
	/// each. Only the zombie spawned when i is 1, the final one, is flagged isLastZombie. For
	/// example, with QtZombies 12 the bar's max is 11 and each of the twelve spawns takes one off
	/// valueCurrent.
	/// </summary>
	IEnumerator initMission(){
		QtZombies = Random.Range (10, 40);
		ProgressBar.valueMax = QtZombies -1;
		for (int i =QtZombies; i > 0; i--) {
			counterenemy++;
			// A value of 0.5 or less spawns on the left and anything above it on the right, so
			// each side is about equally likely.
			float SideF = Random.Range (0f, 1f);
			int MonsterType = Random.Range (0, 8);
			if (SideF <= 0.5f) {
				GameObject enemyAux = Instantiate (enemyMission [MonsterType], spawnLeft.position, Quaternion.identity) as GameObject;
				// Each zombie gets its own health bar, placed under the canvas at a fifth of its
				// scale and set to follow that zombie.
				GameObject bar = Instantiate (Enemybar, spawnLeft.position, Quaternion.identity) as GameObject;
				bar.transform.parent = canvas.transform;
				bar.transform.localScale = new Vector2 (0.2f, 0.2f);
				bar.GetComponent<EnergyBarToolkit.EnergyBarFollowObject> ().followObject = enemyAux;
				// Each zombie script found on the prefab is given the bar and starts at full
				// health: 1 for ManageZombie1 and ManageZombie5, 2 for ManageZombie2 and 4 for
				// ManageZombie3. A prefab with none of these scripts still gets a following bar
				// that no script is linked to.
				if (enemyAux.GetComponent<ManageZombie1> () != null) {
					enemyAux.GetComponent<ManageZombie1> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie1> ().HP.valueMax = 1;
					enemyAux.GetComponent<ManageZombie1> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie1> ().HP.valueMax;
					if (i == 1) {
						enemyAux.GetComponent<ManageZombie1> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie2> () != null) {
					enemyAux.GetComponent<ManageZombie2> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie2> ().HP.valueMax = 2;
					enemyAux.GetComponent<ManageZombie2> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie2> ().HP.valueMax;
					if (i == 1) {
						enemyAux.GetComponent<ManageZombie2> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie3> () != null) {
					enemyAux.GetComponent<ManageZombie3> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie3> ().HP.valueMax = 4;
					enemyAux.GetComponent<ManageZombie3> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie3> ().HP.valueMax;
					if (i == 1) {
						enemyAux.GetComponent<ManageZombie3> ().isLastZombie = true;
					}
				}

				if (enemyAux.GetComponent<ManageZombie5> () != null) {
					enemyAux.GetComponent<ManageZombie5> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie5> ().HP.valueMax = 1;
					enemyAux.GetComponent<ManageZombie5> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie5> ().HP.valueMax;
					if (i == 1) {
						enemyAux.GetComponent<ManageZombie5> ().isLastZombie = true;
					}
				}
			} else {
				// Same setup as the left branch, spawned at spawnRight.
				GameObject enemyAux =  Instantiate (enemyMission [MonsterType], spawnRight.position, Quaternion.identity)  as GameObject;
				GameObject bar =  Instantiate (Enemybar, spawnRight.position, Quaternion.identity)  as GameObject;
				bar.transform.parent = canvas.transform;
				bar.transform.localScale = new Vector2 (0.2f, 0.2f);
				bar.GetComponent<EnergyBarToolkit.EnergyBarFollowObject> ().followObject = enemyAux;
				if (enemyAux.GetComponent<ManageZombie1> () != null) {
					enemyAux.GetComponent<ManageZombie1> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie1> ().HP.valueMax = 1;
					enemyAux.GetComponent<ManageZombie1> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie1> ().HP.valueMax;
					if (i == 1) {
						enemyAux.GetComponent<ManageZombie1> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie2> () != null) {
					enemyAux.GetComponent<ManageZombie2> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie2> ().HP.valueMax = 2;
					enemyAux.GetComponent<ManageZombie2> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie2> ().HP.valueMax;
					if (i == 1) {
						enemyAux.GetComponent<ManageZombie2> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie3> () != null) {
					enemyAux.GetComponent<ManageZombie3> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie3> ().HP.valueMax = 4;
					enemyAux.GetComponent<ManageZombie3> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie3> ().HP.valueMax;
					if (i == 1) {
						enemyAux.GetComponent<ManageZombie3> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie5> () != null) {
					enemyAux.GetComponent<ManageZombie5> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie5> ().HP.valueMax = 1;
					enemyAux.GetComponent<ManageZombie5> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie5> ().HP.valueMax;
					if (i == 1) {
						enemyAux.GetComponent<ManageZombie5> ().isLastZombie = true;
					}
				}
			}

			// The bar steps down once per spawn.
			ProgressBar.valueCurrent--;
			// The float overload gives a wait anywhere from 0.5 to 5 seconds.
			float waittime = Random.Range (0.5f, 5f);
			yield return new WaitForSeconds (waittime);
			// This is checked only after the wait, so a game over during a wait stops the loop
			// before the next spawn.
			if (GameOver)
				yield break;
		}
	}
	/// <summary>
	/// Spawns each enemy in array order at the side given by side[i], then waits timetowait[i]
	/// seconds. The last-zombie tests compare counterenemy, which still equals i at that point,
	/// with enemy.Length - 1, so only the enemy at the last index is flagged; with 6 enemies, that
	/// is index 5.
	/// </summary>
	IEnumerator initgame(){

		for (int i = 0; i < enemy.Length; i++) {
			if (side [i]) {
				GameObject enemyAux = Instantiate (enemy [i], spawnLeft.position, Quaternion.identity) as GameObject;
				GameObject bar = Instantiate (Enemybar, spawnLeft.position, Quaternion.identity) as GameObject;
				bar.transform.parent = canvas.transform;
				bar.transform.localScale = new Vector2 (0.2f, 0.2f);
				bar.GetComponent<EnergyBarToolkit.EnergyBarFollowObject> ().followObject = enemyAux;
				if (enemyAux.GetComponent<ManageZombie1> () != null) {
					enemyAux.GetComponent<ManageZombie1> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie1> ().HP.valueMax = 1;
					enemyAux.GetComponent<ManageZombie1> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie1> ().HP.valueMax;
					if (counterenemy == enemy.Length - 1) {
						enemyAux.GetComponent<ManageZombie1> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie2> () != null) {
					enemyAux.GetComponent<ManageZombie2> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie2> ().HP.valueMax = 2;
					enemyAux.GetComponent<ManageZombie2> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie2> ().HP.valueMax;
					if (counterenemy == enemy.Length - 1) {
						enemyAux.GetComponent<ManageZombie2> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie3> () != null) {
					enemyAux.GetComponent<ManageZombie3> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie3> ().HP.valueMax = 4;
					enemyAux.GetComponent<ManageZombie3> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie3> ().HP.valueMax;
					if (counterenemy == enemy.Length - 1) {
						enemyAux.GetComponent<ManageZombie3> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie5> () != null) {
					enemyAux.GetComponent<ManageZombie5> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie5> ().HP.valueMax = 1;
					enemyAux.GetComponent<ManageZombie5> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie5> ().HP.valueMax;
					if (counterenemy == enemy.Length - 1) {
						enemyAux.GetComponent<ManageZombie5> ().isLastZombie = true;
					}
				}
			} else {
				// Same setup as the left branch, spawned at spawnRight.
				GameObject enemyAux =  Instantiate (enemy [i], spawnRight.position, Quaternion.identity)  as GameObject;
				GameObject bar =  Instantiate (Enemybar, spawnRight.position, Quaternion.identity)  as GameObject;
				bar.transform.parent = canvas.transform;
				bar.transform.localScale = new Vector2 (0.2f, 0.2f);
				bar.GetComponent<EnergyBarToolkit.EnergyBarFollowObject> ().followObject = enemyAux;
				if (enemyAux.GetComponent<ManageZombie1> () != null) {
					enemyAux.GetComponent<ManageZombie1> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie1> ().HP.valueMax = 1;
					enemyAux.GetComponent<ManageZombie1> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie1> ().HP.valueMax;
					if (counterenemy == enemy.Length - 1) {
						enemyAux.GetComponent<ManageZombie1> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie2> () != null) {
					enemyAux.GetComponent<ManageZombie2> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie2> ().HP.valueMax = 2;
					enemyAux.GetComponent<ManageZombie2> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie2> ().HP.valueMax;
					if (counterenemy == enemy.Length - 1) {
						enemyAux.GetComponent<ManageZombie2> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie3> () != null) {
					enemyAux.GetComponent<ManageZombie3> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie3> ().HP.valueMax = 4;
					enemyAux.GetComponent<ManageZombie3> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie3> ().HP.valueMax;
					if (counterenemy == enemy.Length - 1) {
						enemyAux.GetComponent<ManageZombie3> ().isLastZombie = true;
					}
				}
				if (enemyAux.GetComponent<ManageZombie5> () != null) {
					enemyAux.GetComponent<ManageZombie5> ().HP = bar.GetComponent<EnergyBar> ();
					enemyAux.GetComponent<ManageZombie5> ().HP.valueMax = 1;
					enemyAux.GetComponent<ManageZombie5> ().HP.valueCurrent = enemyAux.GetComponent<ManageZombie5> ().HP.valueMax;
					if (counterenemy == enemy.Length - 1) {
						enemyAux.GetComponent<ManageZombie5> ().isLastZombie = true;
					}
				}
			}

			ProgressBar.valueCurrent--;
			 // Increased only after the isLastZombie tests above, which keeps it equal to i while
			 // they run.
			 counterenemy++;

			// The wait after the final enemy only delays the last GameOver check before the
			// coroutine ends.
			yield return new WaitForSeconds (timetowait [i]);
			if (GameOver)
				yield break;
		}
	}
	
	/// <summary>
	/// Called when the zombie marked last is knocked down; true, once, when that wins the level. On a
	/// level with a boss the boss comes in instead; otherwise the zombies still standing stop.
	/// </summary>
	public bool LastZombieDown(){
		if (Won)
			return false;
		Won = true;
		if (HasABoss)
			ManageZombie4.instance.Appear ();
		else
			canWalk = false;
		return !HasABoss;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
