/*
 * Keeps exactly one of three protection-bar objects active. Each public method passes its object
 * to UseProt, which turns that object on and the other two off. Other scripts reach it through the
 * static instance set in Awake.
 */
using UnityEngine;

/// <summary>
/// Shows the chosen skin's protection bar and hides the others.
/// </summary>
public class ManageBarraProt : MonoBehaviour {

	public static ManageBarraProt instance;

	public GameObject DefaultProt;
	public GameObject StreetProt;
	public GameObject LonaldinhoProt;

	void Awake () {
		instance = this;
	}

	public void UseDefaultProt () {
		UseProt (DefaultProt);
	}

	public void UseStreetProt () {
		UseProt (StreetProt);
	}

	public void UseLonaldinhoProt () {
		UseProt (LonaldinhoProt);
	}

	void UseProt (GameObject prot) {
		DefaultProt.SetActive (prot == DefaultProt);
		StreetProt.SetActive (prot == StreetProt);
		LonaldinhoProt.SetActive (prot == LonaldinhoProt);
	}
}
