/*
 * Keeps HeadPower in step with the PlayerPrefs key of the same name: Awake publishes the latest
 * instance, Start loads the value, and IncreaseHeadPower adds one and reloads it.
 */
using UnityEngine;

public class PlayerAbilitiesManager : MonoBehaviour {

	public static PlayerAbilitiesManager instance;

	public int HeadPower;

	void Awake()

	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		Debug.Log(PlayerPrefs.GetInt("HeadPower").ToString());
		HeadPower = PlayerPrefs.GetInt("HeadPower");
	}

	public void IncreaseHeadPower()
	{
		PlayerPrefs.SetInt("HeadPower", PlayerPrefs.GetInt("HeadPower") + 1);
		HeadPower = PlayerPrefs.GetInt("HeadPower");
	}


}
