// Replacement for LeanTween's test helper LeanTest (Unity asset store): the game adds no tests, so it only
// keeps the finished flag and reports.
using UnityEngine;

public static class LeanTest
{
	public static bool testsFinished;

	public static string formatB(string str) { return "<b>" + str + "</b>"; }

	public static void overview()
	{
		Debug.Log(formatB("LeanTest: ") + "0 tests run, " + (testsFinished ? "finished" : "not finished"));
	}
}
