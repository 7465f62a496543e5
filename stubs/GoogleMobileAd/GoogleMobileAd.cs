// Stand-in for the GoogleMobileAd plug-in (an ad service): nothing is shown. A rewarded video is
// ready unless a test says otherwise, and a shown video counts as watched to the end.
using System;

public static class GoogleMobileAd
{
	public static bool IsRewardedVideoReady = true;
	// How many interstitials were shown.
	public static int interstitialsShown;

	// Called when a rewarded video closes: true when it was watched to the end.
	public static event Action<bool> OnRewardedVideoAdClosed;

	public static void ShowInterstitialAd() { interstitialsShown++; }

	public static void ShowRewardedVideoAd()
	{
		if (OnRewardedVideoAdClosed != null) OnRewardedVideoAdClosed(true);
	}
}
