// Replacement for Levels Map (Unity asset store): keeps which levels are complete, a comma list in PlayerPrefs.
using System;
using UnityEngine;

public static class LevelsMap
{
	const string Key = "LevelsMap.Completed";

	public static void ClearAllProgress()
	{
		PlayerPrefs.DeleteKey(Key);
	}

	public static void CompleteLevel(int number)
	{
		string list = PlayerPrefs.GetString(Key, "");
		if (Array.IndexOf(list.Split(','), number.ToString()) >= 0)
			return;
		PlayerPrefs.SetString(Key, list == "" ? number.ToString() : list + "," + number);
	}
}
