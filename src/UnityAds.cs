/*
 * A single ScriptableObject shows Unity's "rewardedVideo" ad. When the ad finishes, it reports the
 * view to GameManager and, if it has a Text, writes a translated message built from how many ads
 * are still needed. Skipped and failed ads are only logged.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAds : ScriptableObject {

	private class Nested
	{
		internal static readonly UnityAds instance = (UnityAds)UnityAds.CreateInstance("UnityAds");
	}
	
	public static UnityAds Instance()
	{
		return Nested.instance;
	}

	/// <summary>
	/// The Text is kept from the last call that passed one. A later call with no argument reuses
	/// it.
	/// </summary>
	private Text textForAds;

	int AdsToSeeToGetReward = 1;

	void Start () {
	}
	
	void Update () {
	
	}

	private void Init() {
	}

	public void ShowRewardedAd (Text _textForAds = null) {

		// The required ad count is read again from GameManager on every call, so a change there
		// takes effect on the next ad.
		AdsToSeeToGetReward = GameManager.Instance ().AdsToSeeToGetLife;

		if (_textForAds != null) {
			textForAds = _textForAds;
		}

		// If the placement is not ready, nothing is shown and HandleShowResult is never called.
		if (Advertisement.IsReady("rewardedVideo"))
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}

	private void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:
			Debug.Log ("The ad was successfully shown.");
			GameManager.Instance().WatchedAD();
			if (textForAds != null) {
				// The key is read after WatchedAD() runs. For example, with AdsToSeeToGetLife at 3
				// and watchedAds at 1, it becomes "WatchAds2".
				textForAds.text = Database.Instance().GetTranslatedOrDefaultText("WatchAds" + (AdsToSeeToGetReward - GameManager.Instance().thePlayer.watchedAds).ToString());
			}
			break;
		case ShowResult.Skipped:
			Debug.Log("The ad was skipped before reaching the end.");
			break;
		case ShowResult.Failed:
			Debug.LogError("The ad failed to be shown.");
			break;
		}
	}
}
