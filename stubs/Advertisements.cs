// Stand-in for the ad service (UnityEngine.Advertisements). The rewardedVideo placement is ready
// and showing it plays the ad and answers Finished; only a test's own call changes that.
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
		internal static bool ready = true;
		internal static ShowResult answer = ShowResult.Finished;

		public static bool IsReady(string placementId)
		{
			return ready && placementId == "rewardedVideo";
		}

		public static void Show(string placementId, ShowOptions options)
		{
			Debug.Log("Playing ad " + placementId);
			options.resultCallback(answer);
		}
	}
}
