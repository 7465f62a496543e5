/*
 * Static bridge to the ad plug-in, where a rewarded video's close result is left in isVideoWatched
 * for other code to poll.
 */
using UnityEngine;

public class JCBridge {
	public static int isVideoWatched;	// 2 = rewarded video watched, -1 = closed early, 0 = nothing pending
	
	public static void LaunchAdInterstitial ()
	{
		GoogleMobileAd.ShowInterstitialAd();
	}
	
	public static void LaunchRewardVideoAd ()
	{
		// Removing the handler first keeps one subscription, however often this runs.
		GoogleMobileAd.OnRewardedVideoAdClosed -= onRewardedVideoClosed;
		GoogleMobileAd.OnRewardedVideoAdClosed += onRewardedVideoClosed;
		GoogleMobileAd.ShowRewardedVideoAd();
	}
	
	static void onRewardedVideoClosed (bool watched)
	{
		isVideoWatched = watched ? 2 : -1;
	}
}
