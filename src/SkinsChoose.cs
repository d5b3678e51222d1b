/*
 * Switches the skins menu so that only one of the ball, stadium or character lists is active; each
 * public method shows its list and hides the other two.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinsChoose : MonoBehaviour {

	public GameObject BallsList;
	public GameObject StadiumList;
	public GameObject CharacterList;

    
	// Use this for initialization
	void Start () {

		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void CharacterChoose()
	{
		BallsList.SetActive(false);
		StadiumList.SetActive(false);
		CharacterList.SetActive(true);
	}

	public void StadiumChoose()
	{
		BallsList.SetActive(false);
		StadiumList.SetActive(true);
		CharacterList.SetActive(false);
	}

	public void BallChoose()
	{
		BallsList.SetActive(true);
		StadiumList.SetActive(false);
		CharacterList.SetActive(false);

	}
}
