using System;
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded video ads.
/// </summary>
public class UnityAdsScript : MonoSingleton<UnityAdsScript> {

	const string GAME_ID = "0000000";

	public void Initialize(bool testMode) {
		Advertisement.Initialize(GAME_ID, testMode);
	}

	public bool IsReady() {
		return Advertisement.IsReady();
	}

	/// <summary>
	/// Shows an ad; callback gets whether it was finished, skipped or failed.
	/// </summary>
	public void OnShowAd(Action<ShowResult> callback) {
		Advertisement.Show(new ShowOptions { resultCallback = callback });
	}
}
