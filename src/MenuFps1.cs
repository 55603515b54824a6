/*
 * Runs the main menu: Start resets the player's blood to 100, registers the static instance and
 * shows the menu in MENU state, and OnClick sends each named button to the level, shop, settings,
 * rate or exit panels, hiding the menu for the first three.
 */
using UnityEngine;

public class MenuFps1 : MonoBehaviour {
    public static MenuFps1 menuScript = null;
    public GameObject menuFps1;

    /// <summary>
    /// Static, so it survives scene reloads; ShowAdsDelay is scheduled only from the second Start
    /// onward and only when Ads.ads exists.
    /// </summary>
    public static bool bStarted = false;
    // Use this for initialization
    void Start()
    {
        PlayerRManager.player.blood = 100;
        menuScript = this;
        ShowMenu();
      
        if (bStarted && Ads.ads != null)
        {
            Invoke("ShowAdsDelay", 1f);
        }
        bStarted = true;

       
    }
    public void ShowAdsDelay()
    {
    }
	
    // Update is called once per frame
    void Update()
    {

    }
    public void OnClick()
    {
      
        string name = UIButton.current.gameObject.name;
        Debug.Log(name);
        switch (name)
        {
            case "PlayBtn":
                StoreFps1.storeScript.ShowLevel(false);
                menuFps1.SetActive(false);
                break;
            case "ShopBtn":
                 StoreFps1.storeScript.ShowShop();
                menuFps1.SetActive(false);
                break;
            case "SettingBtn":
                  StoreFps1.storeScript.ShowSetting();
                menuFps1.SetActive(false);
                break;
            case "MoreBtn":
                break;
            case "ExitBtn":
                // The exit dialog opens one second after the click, through DelayOpenExitDialog.
                Invoke("DelayOpenExitDialog", 1);
                 break;
            case "ShareBtn":
                 break;
            case "RateBtn":
                 PlayRateFps1.playRateScript.ShowPlayRate();
                 break;

           
        }
        GameSoundResR.gameSoundRes.ButtonClick();
    }

    public void DelayOpenExitDialog()
    {
        ExitFps1.exitScript.ShowExit();
    }
    public void ShowMenu()
    {
        GameR.gameState = GameState.MENU;
        menuFps1.SetActive(true);
    }
}
