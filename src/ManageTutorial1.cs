/*
 * First tutorial step: one second after it starts, it freezes time, marks the game paused and sets
 * gameStartedAux. It then waits for a tap on the right half of the screen below world y 6, which
 * restores time, unpauses and plays the exit animation. ResumeGame restores time and hides the
 * overlay directly.
 */
using UnityEngine;
using System.Collections;

public class ManageTutorial1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (pausegamein ());
	}

	IEnumerator pausegamein(){
		// This wait runs in scaled time, which still flows because timeScale is set to 0 only
		// after it.
		yield return new WaitForSeconds (1);
		InitScript.Instance.gamepaused = true;
		Time.timeScale = 0;
		PlayerManager.instance.gameStartedAux = true;
	}
	public void ResumeGame(){
		Time.timeScale = 1;
		gameObject.SetActive (false);
		InitScript.Instance.gamepaused = false;

	}
	// Update is called once per frame
	private bool seentut;
	void Update () {
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (Input.GetMouseButtonDown(0)&& !seentut && worldPoint.y < 6) {
			if(Input.mousePosition.x > Screen.width / 2 && PlayerManager.instance.gameStartedAux){
				seentut = true;
				Time.timeScale = 1;
				GetComponent<Animator> ().SetBool ("tut1exit", true);
				InitScript.Instance.gamepaused = false;

			}
		}
	}
}
