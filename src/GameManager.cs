/*
 * Static entry points the game calls at phase changes and for ratings, leaderboards and purchases.
 * Phase methods first write a GameStateLc to GameLc.gameState, then finish locally or hand off to
 * native code. In the Windows editor or with bTestMode set, native calls are skipped:
 * continuations run at once, purchases go to GameInterface.gameInterface, and scores are only
 * logged. On a device, continuations are passed to AdsManager, which decides when they run.
 */
using UnityEngine;
using System;
using garvolix;

public class GameManager{

    /// <summary>
    /// When true, every method takes the editor path, so a device build runs without native calls.
    /// </summary>
    public static bool bTestMode = false;
    public static bool bUnityRank = true;

    public static void SetTestMode(bool bTest)
    {
        bTestMode = bTest;
}
    public static void SetbUnityRank(bool bur)
    {
        bUnityRank = bur;
    }

    public static void SetGameState(GameStateLc gs)
    {
        GameLc.gameState = gs;
    }

    public static void SetPackage(string pn)
    {
        GameLc.packageName = pn;
    }
    
    public static bool CheckPackage()
    {  return true;
    }

    /// <summary>
    /// Only RuntimePlatform.WindowsEditor is matched, so other editors take the native branch
    /// unless bTestMode is set. SetResumeAd(false) comes before U3dCall here and in the next three
    /// methods, but submitScore and unlockAchievement skip it.
    /// </summary>
    public static void RateGame()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            return;
        }
        else
        {
            AdsManager.SetResumeAd(false);
            U3dCall.RateGame();
        }
    }

    public static void ShareOther()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            return;
        }
        else
        {
            AdsManager.SetResumeAd(false);
            U3dCall.ShareOther();
        }
    }

    public static void OpenDownload(string pName)
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            return;
        }
        else
        {
            AdsManager.SetResumeAd(false);
            U3dCall.OpenDownload(pName);
        }
    }

    public static void ShowLeaderboardsRequested()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            return;
        }
        else
        {
            AdsManager.SetResumeAd(false);
            U3dCall.ShowLeaderboardsRequested();
        }
    }
    public static void ShowAchievementsRequested()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            return;
        }
        else
        {
            AdsManager.SetResumeAd(false);
            U3dCall.ShowAchievementsRequested();
        }
    }

    public static void submitScore(string lbItem,int score)
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            Debug.Log("submitScore:" + score);
            return;
        }
        else
        {
            U3dCall.submitScore( lbItem, score);
        }
    }

    public static void unlockAchievement(string amItem)
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            return;
        }
        else
        { 
            U3dCall.unlockAchievement(amItem);
        }
    }

    public static void GameStart()
    {
        SetGameState(GameStateLc.MENU);
        Debug.Log("Lc++GameStart");

    }

    public static void LoadGame(Action action)
    {
        // The state is set before the ad branch, so gameState already reads GAMEPLAY while an ad
        // shows and before action runs. In the editor, action runs synchronously inside this call.
        SetGameState(GameStateLc.GAMEPLAY);
        Debug.Log("Lc++LoadGame");

        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            if (action != null) action();
        }
        else
        {
            AdsManager.ShowFullAds(action, true);
        }
    }
    
    public static void GamePause(Action action)
    {
        SetGameState(GameStateLc.PAUSE);
        Debug.Log("Lc++GamePause");

        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            if (action != null) action();
        }
        else
        {
            AdsManager.ShowFullAds(action, true);
        }
    }
    public static void GameOver(Action action)
    {
        SetGameState(GameStateLc.GAMEOVER);
        Debug.Log("Lc++GameOver");

        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            if (action != null) action();
        }
        else
        {
            AdsManager.ShowFullAds(action, true);
        }
    }

    public static void BackMenu(Action action)
    {
        SetGameState(GameStateLc.MENU);
        Debug.Log("Lc++ExitMenu");

        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            if (action != null) action();
        }
        else
        {
            AdsManager.ShowFullAds(action, true);
        }
    }

    public static void ExitGame(Action action)
    {
        SetGameState(GameStateLc.EXIT);
        Debug.Log("Lc++ExitGame");

        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            if (action != null) action();
        }
        else
        {
            // Exit and more-games use ShowFullAdsNoAdLc, which takes no flag, unlike the four
            // methods above that pass true.
            AdsManager.ShowFullAdsNoAdLc(action);
        }
    }

    public static void MoreGame(Action action)
    {
        SetGameState(GameStateLc.MORE);
        Debug.Log("Lc++MoreGame");

        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            if (action != null) action();
        }
        else
        {
            AdsManager.ShowFullAdsNoAdLc(action);
        }
    }

    public static void OpenPay(string payItem,Action action = null,bool bConsume = true)
    {
        // Stored before the purchase starts so the completion path can find it. A second call
        // before completion replaces the action, and null clears it.
        GameInterface.payAction = action;
        Debug.Log("OpenPay:" + payItem);
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            // SetInterface must have been called first, otherwise gameInterface is null and this
            // throws NullReferenceException. The base Pay is empty, so the test purchase does
            // something only in a subclass.
            GameInterface.gameInterface.Pay(payItem);
        }
        else
        {
            // bConsume defaults to true and is passed through unchanged. OpenPaySub has no such
            // flag.
            U3dCall.OpenPay(payItem, bConsume);
        }
    }

    public static void OpenPaySub(string payItem, Action action = null)
    {
        GameInterface.payAction = action;
        Debug.Log("OpenPay:" + payItem);
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            GameInterface.gameInterface.Pay(payItem);
        }
        else
        {
            U3dCall.OpenPaySub(payItem);
        }
    }

    //GDPR
    public static void OpenPrivateURL()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            LogsLc.Log("OpenPrivateURL");
        }
        else
        {
            AndroidJavaObject admobConsent = new AndroidJavaObject("com.admob.eu.consent.AdMobEUConsent");
            // Read from Java on every call. True shows the consent dialog through the class named
            // in Ads.adsManagerClass, and false opens the privacy URL held in a static field of
            // lc.lcsdk.ads.AdsId.
            bool isLocationInEea = admobConsent.GetStatic<bool>("isLocationInEea");
            if (isLocationInEea)
            {
                AndroidJavaClass jc = new AndroidJavaClass(Ads.adsManagerClass);
                jc.CallStatic("showConsentDialog");
            }
            else
            {
                AndroidJavaClass ajc = new AndroidJavaClass("lc.lcsdk.ads.AdsId");
                Application.OpenURL(ajc.GetStatic<string>("privacyPolicyUrl"));
            }
        }
    }

    public static void OpenTermsOfUse()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || bTestMode)
        {
            LogsLc.Log("OpenTermsOfUse");
        }
        else
        {
            AndroidJavaClass ajc = new AndroidJavaClass("lc.lcsdk.ads.AdsId");
            Application.OpenURL(ajc.GetStatic<string>("termsOfuseUrl"));
        }
    }

}
