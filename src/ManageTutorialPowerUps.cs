using UnityEngine;

/// <summary>
/// Level 2's power-up tutorials, shown by ManageZombie1 at scores 2, 3 and 7; the panels' close
/// button calls CloseTut.
/// </summary>
public class ManageTutorialPowerUps : MonoBehaviour {

	public static ManageTutorialPowerUps instance;

	public GameObject tut2;
	public GameObject tut3;
	public GameObject tut4;

	void Awake () {
		instance = this;
	}

	public void enabletut2func () {
		tut2.SetActive (true);
	}

	public void enabletut3func () {
		tut3.SetActive (true);
	}

	public void enabletut4func () {
		tut4.SetActive (true);
	}

	public void CloseTut () {
		tut2.SetActive (false);
		tut3.SetActive (false);
		tut4.SetActive (false);
	}
}
