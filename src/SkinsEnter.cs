/*
 * Opens the skins window on start except in the mission scene, where the window, background and
 * animation flag are turned off. Leaving needs at least one life; without one, the lives window
 * opens instead.
 */
using UnityEngine;
using System.Collections;

public class SkinsEnter : MonoBehaviour {

	public GameObject SkinsJanela;

	public Animator anim;

	public GameObject Background;

	public GameObject LifesWindow;
	// Use this for initialization
	void Start () {

		if(Application.loadedLevelName != "mission")
		{
		EnterSkins();
		}
		else{
         
		Background.SetActive(false);
		anim.SetBool("IsSkinsEnter",false);
		SkinsJanela.SetActive(false);
		}

	}
	
	// Update is called once per frame
	void Update () {}

	public void EnterSkins()
	{
		SkinsJanela.SetActive(true);
		Background.SetActive(true);
		anim.SetBool("IsSkinsEnter",true);
	}

	public void LeaveSkins()
	{
		
		if(InitScript.Instance.GetLife() > 0)
		{
		
			Background.SetActive(false);
			anim.SetBool("IsSkinsEnter",false);
			// The background hides at once, but the window stays active for 0.8 s after
			// IsSkinsEnter is cleared.
			StartCoroutine(LeaveSkinss());
			
		}
		else
		{
			LifesWindow.SetActive(true);
		}
		
	}

	IEnumerator LeaveSkinss()
	{
		yield return new WaitForSeconds(0.8f);
		SkinsJanela.SetActive(false);
	}
}
