/*
 * When the scene starts, waits the timeout in real time, then logs a timeout message and prints
 * the test overview if the tests have not finished.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("__Lean/LeanTester")]

public class LeanTester : MonoBehaviour
{

	public float timeout = 15f;

	public LeanTester()
	{
	}

	public void Start()
	{
		StartCoroutine(timeoutCheck());
	}

	private IEnumerator timeoutCheck()
	{
		float pauseEndTime = Time.realtimeSinceStartup + this.timeout;
		while (Time.realtimeSinceStartup < pauseEndTime)
		{
			yield return 0;
		}
		if (LeanTest.testsFinished == false)
		{
			Debug.Log(LeanTest.formatB("Tests timed out!"));
			LeanTest.overview();
		}
	}
}
