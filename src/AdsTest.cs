using UnityEngine;

public class AdsTest : MonoBehaviour {

	// Use this for initialization
  void Awake()
  {
    // Runs in Awake so the package is set before either ad button can be pressed.
    GameManager.SetPackage("com.lu.tpshoot");
  }

	// Update is called once per frame
	void Update () {
	
	}

  public void FullAdsBtn()
  {
    Ads.ads.showInterstitialAd(null);
  }

  public void RewardAdsBtn()
  {
    Ads.ads.showRewardedVideoAd();
  }
}
