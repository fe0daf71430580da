using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows a rewarded video; one watched to the end adds 200 to the saved coins.
/// </summary>
public static class UnityAdsHelper {
	public static void ShowAd () {
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show("rewardedVideo", options);
	}

	static void HandleShowResult (ShowResult result) {
		if (result == ShowResult.Finished) {
			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 200);
		}
	}
}
