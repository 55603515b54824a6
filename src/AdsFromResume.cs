/*
 * Unity calls OnApplicationPause with true when the app goes to the background and false when it
 * returns. On return, the app may request a full-screen ad. bLeft records the trip to the
 * background, Ads.bAdShowing marks a trip caused by an ad, preTime spaces ads apart, and
 * bShowAdsFromResume can skip one resume.
 */
using UnityEngine;

public class AdsFromResume : MonoBehaviour {

    string msg = string.Empty;

    public static float preTime;

    public static bool bShowAdsFromResume = true;

    public static bool bLeft;

    private void OnApplicationPause(bool b)
    {
        if (!b) //首次可能是true
        {
            // Coming back from an ad only resets the flags, so closing an ad never triggers
            // another one.
            if ( Ads.bAdShowing && bLeft)
            {
                Ads.bAdShowing = false;
                bLeft = false;
                bShowAdsFromResume = true;
                return;
            }
            else
            {
                bLeft = false;
                Ads.bAdShowing = false;
                if (Ads.ads != null)
                {
                    // Example: last resume ad at 10.0 s, return at 11.5 s, so 1.5 < 2 and no ad is
                    // shown. A false bShowAdsFromResume is re-armed here, so only that one resume
                    // is skipped.
                    if (Time.realtimeSinceStartup - preTime >= 2f && bShowAdsFromResume&&!Ads.bRemoveAds)
                    {
                        preTime = Time.realtimeSinceStartup;
                        AdsManager.ShowFullAds(null, false);
                    }
                    else
                    {
                        bShowAdsFromResume = true;
                    }
                }
            }
            LogsLc.Log("OnApplicationPause:" + b);
        }
        else
        {
            bLeft = true;
            LogsLc.Log("OnApplicationPause:" + b);
        }
    }
}
