/*
 * Starts a run: Start does it at once in the mission scene, and elsewhere LeaveMenu does it if the
 * player has a life and no run has begun. Starting enables the GameManager, spawns a normal ball
 * and hands it to PlayerManager, fades in the player and ball indicators, and saves. Start may
 * also show a one-time rate prompt and always reloads the music.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class StartGame : MonoBehaviour {

	public static StartGame instance;
	public Animator anim;

	public GameManager gm;

	public GameObject adeptos;

	public GameObject player;
	public GameObject ballindicator1;
	public GameObject ballindicator2;
	public GameObject facebookmsg;

	public GameObject LevelTxt;

	public GameObject tut2;
	public GameObject tut;

	public bool hasStarted;

	void Start()
	{
		instance = this;
		 LevelTxt =  GameObject.Find("LevelStartText");

		// The mission path skips the life check, the life cost and the play count.
		if(Application.loadedLevelName == "mission")
		{
		 InitScript.Instance.moveUpInfos();
		 InitScript.Instance.movedownInfosGame();
		LeanTween.alpha(adeptos,1f,1f);
		gm.enabled = true;			
		GameObject BallPrefab = Resources.Load("Skins/Ball/Ball_Normal") as GameObject;
        GameObject ballaux = Instantiate(BallPrefab,Vector3.zero,Quaternion.identity) as GameObject;
		PlayerManager.instance.ball = ballaux;
		
		PlayerManager.instance.gameStartedAux = true;
		player.GetComponent<SpriteRenderer>().color = Color.white;
		LeanTween.alpha(player,1f,1f);
		LeanTween.alpha(ballindicator1,1f,1f);
		LeanTween.alpha(ballindicator2,1f,1f);
		CryptoPlayerPrefs.Save();
		}

		// About a 20% chance per scene load, and only until the prompt has shown once, because
		// rateUs is set to 1 before it opens.
		float rand = UnityEngine.Random.Range(0.0f,1.0f);
		if(CryptoPlayerPrefs.GetInt("rateUs") == 0 && rand > 0.8f)
		{
			CryptoPlayerPrefs.SetInt("rateUs",1);
			facebookmsg.SetActive(true);
		}


		AudioManager.AudioGeneral.ReloadBGM();
		

	}


	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator setTut1On()
	{
		yield return new WaitForSeconds(4f);
		tut.SetActive(true);
	}

	

	public void LeaveMenu()
	{
		// hasStarted turns any later call into a no-op; nothing here resets it, so one run per
		// scene load.
		if(InitScript.Instance.GetLife() > 0 && !hasStarted)
		{
		hasStarted = true;
		CryptoPlayerPrefs.SetInt("PlayCount",CryptoPlayerPrefs.GetInt("PlayCount")+1);
		
		InitScript.Instance.moveUpInfos();
		InitScript.Instance.movedownInfosGame();
		
		LeanTween.alpha(adeptos,1f,1f);

			anim.SetBool("IsEnterMP",false);
			
			
		
			// In scene "1" the player is not marked as started here; a tutorial panel appears
			// after 4 s instead.
			if(SceneManager.GetActiveScene().name == "1")
			{
			   StartCoroutine(setTut1On());
			}
			else
			{
			  PlayerManager.instance.gameStartedAux = true;
			}
			gm.enabled = true;			
			GameObject BallPrefab = Resources.Load("Skins/Ball/Ball_Normal") as GameObject;
			GameObject ballaux = Instantiate(BallPrefab,Vector3.zero,Quaternion.identity) as GameObject;
			PlayerManager.instance.ball = ballaux;
			

			
			player.GetComponent<SpriteRenderer>().color = Color.white;
			LeanTween.alpha(player,1f,1f);


			LeanTween.alpha(ballindicator1,1f,1f);
			LeanTween.alpha(ballindicator2,1f,1f);

			// The life is spent only after the run is set up; GetLife above guaranteed at least
			// one.
			InitScript.Instance.SpendLife(1);
			CryptoPlayerPrefs.Save();
		}
	}
   

}
