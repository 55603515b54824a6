/*
 * Holds ad-related flags as static fields shared with the rest of the game, and a singleton that
 * Start sets. Both interstitial show methods run the supplied callback at once, so callers carry
 * on without waiting. CheckTimeOutAdmobShow is a coroutine that marks a show as in progress. If
 * bShowAdmobIng is still set after two real-time seconds, it clears the flag and runs, then drops,
 * the pending static action.
 */
using UnityEngine;
using System.Collections;
using System;
using garvolix;

public class Ads : AdsFromResume {

    public static bool bFirst = true;

    public static bool HasPlayedGame;
    public static bool LoadingAdsShowed = false;
    public static Ads ads;
    public static bool bRemoveAds = false;
    public static bool bShowAdmobIng = false;
    public static Action action;
    public static bool bAdShowing = false;

    private string strRemoveAds = "bRemoveAdsStrSDK";

    public static bool bShowLcAd = true;

    public static string adsManagerClass = "lc.lcsdk.AdsManager";
    public static AndroidJavaClass jc;
    public static int showAdsCount;
    private static int show3Ads = -1;

    void Start()
    {
        // AdsFromResume checks Ads.ads for null before asking for a resume ad, so no resume ad is
        // requested before this Start has run.
        ads = this;
    }
       
    public bool hasRewardAds()
    {
        return false;
    }

    public bool hasInterstitialAds()
    {
        return false;
    }

    public void showRewardedVideoAd()
    {
    }

    public void showInterstitialAd(Action act)
    {
        if (act != null) act();
    }

    public void showInterstitialAdNoAdLc(Action act)
    {
        if (act != null) act();
    }

    public void displayBanner()
    {
    }

    public void hideBanner()
    {
       
    }

    public void setbRemoveAds(bool b)
    {
    }

    protected IEnumerator CheckTimeOutAdmobShow()
    {
        // realtimeSinceStartup ignores Time.timeScale, so a game paused with timeScale 0 still
        // times out after 2 seconds.
        float t= Time.realtimeSinceStartup;
        bShowAdmobIng = true;
        while (bShowAdmobIng)
        {
            if (Time.realtimeSinceStartup - t >= 2f)
            {
                if (bShowAdmobIng)
                {
                    bShowAdmobIng = false;
                    // If other code clears bShowAdmobIng first, the loop ends without calling
                    // action. Here action is nulled after the call, so it runs at most once.
                    if (action != null) action();
                    action = null;
                }
                break;
            }
            yield return new WaitForEndOfFrame();
        }
    }
    

    public void ShowAdsLc()
    {

    }

    public void ShowAdsExitLc()
    { 
    }
}
