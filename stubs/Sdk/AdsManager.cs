// Stand-in for the ad SDK's AdsManager (lc.lcsdk ad service bridge; global namespace as src uses it).
// Plain stand-in: no ad network is rebuilt. An interstitial or rewarded ad "shows" by logging its
// name, and is closed at once: its callback runs right away (null allowed). Banner and house-ad calls
// only log. SetResumeAd arms or disarms the ad shown when the app comes back (AdsFromResume).
using System;
using UnityEngine;

public static class AdsManager
{
	/// <summary>Interstitial; `action` runs when it closes (here: at once).</summary>
	public static void ShowFullAds(Action action, bool flag = false)
	{
		Debug.Log("ShowFullAds");
		if (action != null) action();
	}

	/// <summary>Interstitial without the SDK's house ad; `action` runs when it closes (at once).</summary>
	public static void ShowFullAdsNoAdLc(Action action)
	{
		Debug.Log("ShowFullAdsNoAdLc");
		if (action != null) action();
	}

	/// <summary>Rewarded video watched to the end: `action` (the reward) runs at once.</summary>
	public static void ShowRewardAds(Action action)
	{
		Debug.Log("ShowRewardAds");
		if (action != null) action();
	}

	public static void HideBanner()
	{
		Debug.Log("HideBanner");
	}

	/// <summary>"More games" house ad.</summary>
	public static void ShowAdsLc()
	{
		Debug.Log("ShowAdsLc");
	}

	/// <summary>Exit ad / exit confirmation of the SDK.</summary>
	public static void ShowAdsExitLc()
	{
		Debug.Log("ShowAdsExitLc");
	}

	/// <summary>false: the next return to the app shows no resume ad (a native screen is opening).</summary>
	public static void SetResumeAd(bool b)
	{
		AdsFromResume.bShowAdsFromResume = b;
	}
}
