/*
 * End-of-level window: it turns its shadow on at start and loads the demo scene, the current scene
 * again, or the next numbered level.
 */
using UnityEngine;

public class ManageEndgameWindow : MonoBehaviour {
	public GameObject shadow;
	// Use this for initialization
	void Start () {
		shadow.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public void ExitButton(){
		Application.LoadLevel ("demo");
	}
	public void NextButton(){
		if (Application.loadedLevelName == "30") {
			Application.LoadLevel ("demo");
		} else {
			// Level scenes are named by number, so from scene 7 this loads 8; scene 30 goes back
			// to demo instead, and a non-numeric name makes Convert.ToInt32 throw.
			Application.LoadLevel (System.Convert.ToInt32 (Application.loadedLevelName) + 1 + "");
		}
	}
	public void RestartButton(){
		Application.LoadLevel (Application.loadedLevel);
	}
}
