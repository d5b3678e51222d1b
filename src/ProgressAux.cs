/*
 * Rebuilds LevelsMap completion from the account's Progress value by clearing everything and then
 * completing levels 0 to Progress−1. For example, Progress 3 completes levels 0, 1 and 2. This
 * runs in Start and again through LoadLevelsAfterLogin.
 */
using UnityEngine;

public class ProgressAux : MonoBehaviour {

	void Start () {
		LevelsMap.ClearAllProgress ();
		for (int i = 0; i < System.Convert.ToInt32(AWSManager.Instance.UserInfo.Progress); i++) 
		{
			LevelsMap.CompleteLevel (i);
		}
	}

	public void LoadLevelsAfterLogin()
	{
		LevelsMap.ClearAllProgress ();
		for (int i = 0; i < System.Convert.ToInt32(AWSManager.Instance.UserInfo.Progress); i++) 
		{
			LevelsMap.CompleteLevel (i);
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
