/*
 * Second tutorial step, for the left half of the screen. Once gameStartedAux is true, a tap there
 * below world y 6 restores time, unpauses, plays the exit animation and sets level2Tut.
 */
using UnityEngine;
using System.Collections;

public class ManageTutorial2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	IEnumerator pausegamein(){
		yield return new WaitForSeconds (0.1f);
		PlayerManager.instance.gameStartedAux = true;
	}
	public void ResumeGame(){
		Time.timeScale = 1;
		gameObject.SetActive (false);
	}
	// Update is called once per frame
	private bool seentut;
	void Update () {
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// seentut makes only the first qualifying tap count; later taps do nothing.
		if (Input.GetMouseButtonDown(0)&& !seentut && worldPoint.y < 6) {
			if(Input.mousePosition.x < Screen.width / 2 && PlayerManager.instance.gameStartedAux){
				seentut = true;
				Time.timeScale = 1;
				GetComponent<Animator> ().SetBool ("tut1exit", true);
				InitScript.Instance.gamepaused = false;
				PlayerManager.instance.level2Tut = true;

			}
		}
	}
}
