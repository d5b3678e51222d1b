// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad is always ready, and showing one
// plays it through at once, calling back with Finished.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool IsReady(string placementId = null)
		{
			return true;
		}

		public static void Show(string placementId, ShowOptions showOptions)
		{
			showOptions.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}
