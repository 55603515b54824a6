/*
 * Controls the store screen, which has five pages: map, weapon, shop, defense and set. ShowStore
 * sets the game state, hides all pages, refreshes the coin and medical header, then activates only
 * the requested page. Each page handler reads BtnClick.btnname and usually redraws its page
 * through the matching Show method. Purchases go through Shop.Buy, and a result above zero counts
 * as success, followed by an UpdateStore refresh. Escape is routed by game state to a synthetic
 * "Back" or "Exit" button on this store, the level select or the menu. Play first opens the level
 * select, then shows an ad whose callback loads the map scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Store : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; Menu and other scripts call the store through this static reference.
    /// </summary>
    public static Store storeScript;

    public UILabel medical;
    public UILabel coins;
    public UILabel labelName;
    public GameObject storeObj;
    public GameObject map;
    public GameObject weapon;
    public GameObject shop;
    public GameObject defense;
    public GameObject set;

    public GameObject loading;
    /// <summary>
    /// One label per map, indexes 0 to 3, filled by ShowMap with each map's sniper-mode level.
    /// </summary>
    public UILabel[] rankScores;
    /// <summary>
    /// Weapon slot transforms; each needs a child named "Label", and the slot index is also the
    /// weapon index passed to GetWeapon.
    /// </summary>
    public Transform[] wps;

    public UILabel force;
    public UILabel frate;
    public UILabel reload;
    public UILabel clips;
    public UILabel capacity;
    public UILabel wpName;
    public UILabel wpPrice;
    public UILabel clipPrice;
    public GameObject equipBtn;
    public GameObject equip;
    public GameObject buyClips;
    public UISprite selectedWp;

    public UILabel medicalCount;
    public UILabel medicalPrice;

    public UILabel defensePoint;
    public UILabel inputCoins;
    public UILabel updateToNeed;
    public GameObject watchAds;

    public UISlider sensitivity;
    public UILabel sensitivityV;
    public UISlider smoothSpeedSlider;
    public UILabel smoothSpeedLabel;

    /// <summary>
    /// Static scene name; loadScene sets it to "map" plus the current map index before loading.
    /// </summary>
    public static string LScene = "map";
    /// <summary>
    /// Zero-based index of the weapon shown on the weapon page; it keeps its value between visits
    /// to the page.
    /// </summary>
    int curSWp = 0;

    public Transform selectWpBg;

    public GameObject topObj;

    public GameObject ACHVObj;
    public GameObject weaObj;
    public GameObject shopObj;
    public GameObject mapObj;
    public GameObject setObj;
    public GameObject playObj;

    public GameObject weaponLeftObj;
    public GameObject weaponRightObj;



    void Awake()
    {
        storeScript = this;

        
    }

    void Update()
    {
        // Only the listed states react to Escape; in any other state the key is ignored.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            switch (GameR.gameState)
            {
                case GameState.MAP:
                case GameState.WEAPON:
                case GameState.SHOP:
                case GameState.DEFENSE:
                case GameState.SET:
                    BtnClick.btnname = "Back";
                    StoreBtnResponse();
                    break;
                case GameState.LEVEL:
                    BtnClick.btnname = "Back";
                    LevelS.levelScript.LevelBtnResponse();
                    break;
                case GameState.MENU:
                    BtnClick.btnname = "Exit";
                    Menu.menuScript.MenuBtnResponse();
                    break;
            }
        }
    }


    /// <summary>
    /// Refreshes the header counters. Handlers call it after purchase attempts, so the shown coins
    /// match the player's stored value.
    /// </summary>
    public void UpdateStore()
    {
        medical.text = string.Empty + GameR.propManager.getMedical().getCount();
        coins.text = string.Empty + PlayerRManager.player.coins;
    }

    /// <summary>
    /// On hide, the menu is reopened only when gameState is MENU; other states just close the
    /// store.
    /// </summary>
    public void ShowStore(bool bShow, GameState gameState)
    {
        if (bShow)
        {
            GameR.SetGameState(gameState);
            map.SetActive(false);
            weapon.SetActive(false);
            shop.SetActive(false);
            defense.SetActive(false);
            set.SetActive(false);

            // The header is refreshed before the page is chosen, so every page opens with current
            // counts.
            UpdateStore();

            switch (gameState)
            {
                case GameState.MAP:
                    ShowMap(true);
                    labelName.text = "Map";
                    break;
                case GameState.WEAPON:
                    ShowWeapon(true);
                    labelName.text = "Weapon";
                    break;
                case GameState.SHOP:
                    ShowShop(true);
                    labelName.text = "Shop";
                    break;
                case GameState.DEFENSE:
                    ShowDefense(true);
                    labelName.text = "Defense";
                    break;
                case GameState.SET:
                    ShowSet(true);
                    labelName.text = "Set";
                    break;
            }
            storeObj.SetActive(true);
        }
        else
        {
            map.SetActive(false);
            weapon.SetActive(false);
            shop.SetActive(false);
            defense.SetActive(false);
            set.SetActive(false);
            storeObj.SetActive(false);
            if (gameState == GameState.MENU)
            {
                Menu.menuScript.ShowMenu(true);
            }
        }

    }

    /// <summary>
    /// Returns true only for the five tab cases that reopen the store on a page; all other buttons,
    /// including unknown names, return false.
    /// </summary>
    public bool StoreBtnResponse()
    {
        string btn = BtnClick.btnname;
        switch (btn)
        {
            case "FreeCoins":
                AdsManager.ShowRewardAds(null);
                break;
            case "TabMap":
                ShowStore(true, GameState.MAP);
                return true;
            case "Weapon":
                ShowStore(true, GameState.WEAPON);
                return true;
            case "Shop":
                ShowStore(true, GameState.SHOP);
                return true;
            case "Defense":
                ShowStore(true, GameState.DEFENSE);
                return true;
            case "btnWp":
                WpRecommend.wpRecommendScript.Show(true, GUNS.NULL);
                break;
            case "Set":
                ShowStore(true, GameState.SET);
                return true;
            case "Play":

                // The first Play press from a store page only opens the level select; the load
                // below runs only when Play is pressed in the LEVEL state.
                if (GameR.gameState != GameState.LEVEL)
                {
                    LevelS.levelScript.ShowLevelS(true);
                    return false;
                }


                // If no level was picked (-1), the current map's saved sniper-mode level is used.
                // Map indices here are one-based and level slots zero-based, so map 2 reads slot
                // 1.
                if (GangsterManagerS.curSelectLevel == -1)
                {
                    GangsterManagerS.curSelectLevel = GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1);

                }
                AdsManager.HideBanner();
                // ShowLoading is passed as the callback the ads manager receives with the
                // full-screen ad.
                AdsManager.ShowFullAds(ShowLoading);

                return false;
            case "Back":
                ShowStore(false, GameState.MENU);
                return false;
            case "Rate":
                GameManager.RateGame();
                return false;
            case "Task":

                return false;
            case "ACHV":

                int max = 0;
                for (int i = 0; i < 4; i++)
                {
                    int v = GameR.modeManager.getSniperModeLevel(i);
                    if (max < v)
                    {
                        max = v;
                    }
                }


                GameManager.ShowAchievementsRequested();
                break;
            case "Game1":
                GameManager.OpenDownload("com.example.othergame");
                break;
        }
        return false;
    }
    void ShowLoading()
    {
        loading.SetActive(true);
        StartCoroutine(loadScene());
    }

    /// <summary>
    /// Builds the scene name from the current map index, for example map index 3 gives "map3", and
    /// keeps the async operation in the shared GameR.async field.
    /// </summary>
    IEnumerator loadScene()
    {
        LScene = "map" + GameR.mapManager.curMapIndex;
        GameR.async = Application.LoadLevelAsync(LScene);
        yield return GameR.async;
    }


    public void ShowMap(bool bShow)
    {
        if (bShow)
        {
            // Slots 0 to 3 match the buttons "Map1" to "Map4", which map indices start at 1.
            rankScores[0].text = string.Empty + GameR.modeManager.getSniperModeLevel(0);
            rankScores[1].text = string.Empty + GameR.modeManager.getSniperModeLevel(1);
            rankScores[2].text = string.Empty + GameR.modeManager.getSniperModeLevel(2);
            rankScores[3].text = string.Empty + GameR.modeManager.getSniperModeLevel(3);
            map.SetActive(true);
        }
        else
        {
            map.SetActive(false);
        }
    }

    public void MapBtnResponse()
    {
        string btn = BtnClick.btnname;
        // "Map3" becomes map index 3 and opens the level select for it. int.Parse throws if the
        // text after the prefix is not a number.
        if (btn.StartsWith("Map"))
        {
            int i = int.Parse(btn.Replace("Map", string.Empty));

            GameR.mapManager.SetCurMapIndex(i);
            LevelS.levelScript.ShowLevelS(true);
        }
        else if (btn.StartsWith("Rank"))
        {
            int i = int.Parse(btn.Replace("Rank", string.Empty));

            GameManager.ShowLeaderboardsRequested();
        }
    }

    public void ShowWeapon(bool bShow)
    {
        if (bShow)
        {
            for (int i = 0; i < wps.Length; i++)
            {
                wps[i].transform.Find("Label").GetComponent<UILabel>().text = GameR.weaponManager.GetWeapon(i).name;
                if (i == curSWp)
                {
                    // Moving the highlight under the selected slot and zeroing its local position
                    // centres it on that slot.
                    selectWpBg.SetParent(wps[i].transform);
                    selectWpBg.localPosition = Vector3.zero;
                }
            }
            WeaponR wp = GameR.weaponManager.GetWeapon(curSWp);
            selectedWp.spriteName = wp.spriteName;
            force.text = string.Empty + wp.attackPower;
            frate.text = string.Empty + wp.FRATES;
            reload.text = string.Empty + wp.RELOAD + "S";
            clips.text = string.Empty + wp.clips;
            capacity.text = string.Empty + wp.bulletsPerClip;
            wpName.text = string.Empty + wp.name;
            wpPrice.text = string.Empty + wp.price;
            // The label shows the price of a five-clip bundle, matching the quantity 5 that the
            // clip purchase passes to Shop.Buy.
            clipPrice.text = string.Empty + (5 * wp.clipPrice);
            if (GameR.weaponManager.CheckCurGunEquiped(curSWp))
            {
                equip.SetActive(true);
                equipBtn.SetActive(false);
            }
            else
            {
                equip.SetActive(false);
                equipBtn.SetActive(true);
            }
            // This check runs after the equip check. For a locked weapon it hides the equip button
            // whatever the equip check decided, and shows the price panel (the parent of wpPrice)
            // in its place.
            if (wp.active)
            {
                wpPrice.transform.parent.gameObject.SetActive(false);
                buyClips.SetActive(true);
            }
            else
            {
                wpPrice.transform.parent.gameObject.SetActive(true);
                equipBtn.SetActive(false);
                buyClips.SetActive(false);
            }
            weapon.SetActive(true);
        }
        else
        {
            weapon.SetActive(false);
        }
    }


    public void WeaponBtnResponse()
    {
        string btn = BtnClick.btnname;
        if (btn.StartsWith("LW"))
        {
            // Slot buttons are numbered from 1, so "LW1" selects weapon index 0.
            int n = int.Parse(btn.Replace("LW", string.Empty));
            curSWp = n - 1;

            Debug.Log(0);

            ShowWeapon(true);
        }
        else if (BtnClick.btnname.Equals("UnlockButton"))
        {
            WeaponR wp = GameR.weaponManager.GetWeapon(curSWp);
            // Buys one unit at the weapon price; when the purchase succeeds the weapon is
            // unlocked, equipped at once and the page is redrawn.
            int n = Shop.Buy(1, wp.price);
            if (n > 0)
            {
                wp.setActive(true, false);
                GameR.weaponManager.EquipeGun(curSWp);
                ShowWeapon(true);
            }
            UpdateStore();
        }
        else if (BtnClick.btnname.Equals("EquipButton"))
        {
            GameR.weaponManager.EquipeGun(curSWp);
            ShowWeapon(true);
            GameSoundResR.gameSoundRes.PlayEquip();
        }
        else if (BtnClick.btnname.Equals("BuyClipsButton"))
        {
            WeaponR wp = GameR.weaponManager.GetWeapon(curSWp);
            if (!wp.active)
            {
                ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
            }
            else
            {
                int price = wp.getClipPrice();
                int n = Shop.Buy(5, price);
                if (n > 0)
                {
                    // n is the count returned by Shop.Buy and is added to the clips already owned.
                    wp.setClips(wp.clips + n, false);
                    GameR.gameSoundRes.PlayBuyBullet();
                    ShowWeapon(true);
                }
            }
            UpdateStore();
        }

    }

    public void ShowShop(bool bShow)
    {
        if (bShow)
        {
            shop.SetActive(true);
        }
        else
        {
            shop.SetActive(false);
        }
    }

    public void ShopBtnResponse()
    {
        // Both buttons show a rewarded ad with the same 2000-coin reward.
        if ("CoinsButton".Equals(BtnClick.btnname))
        {
            AdsManager.ShowRewardAds(RewardCoins);
        }
        else if ("WatchAdButton".Equals(BtnClick.btnname))
        {
            AdsManager.ShowRewardAds(RewardCoins);
        }
    }

    /// <summary>
    /// Reward callback passed to ShowRewardAds: it adds 2000 coins, shows a message and refreshes
    /// the header.
    /// </summary>
    public void RewardCoins()
    {
       
        PlayerRManager.player.setCoins(PlayerRManager.player.coins + 2000);
        ShowMessage.msg.showMsg("获得 2000 金币.");
        UpdateStore();
    }

    public void ShowDefense(bool bShow)
    {
        if (bShow)
        {
            // The medicalCount label text is the only store of the chosen quantity and is parsed
            // again each time. For example, 3 items at a price of 100 show 300.
            medicalPrice.text = string.Empty + (int.Parse(medicalCount.text) * GameR.propManager.getMedical().price);
            defensePoint.text = "防御:" + PlayerRManager.player.deflevel;
            // The upgrade cost is for the next level: at defense level 4 it shows the cost of
            // level 5.
            updateToNeed.text = "提升防御 " + (PlayerRManager.player.deflevel + 1) + "\r\n需要 " + NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel + 1) + " 金币.";
            defense.SetActive(true);
        }
        else
        {
            defense.SetActive(false);
        }
    }

    public void DefenseBtnResponse()
    {
        string btn = BtnClick.btnname;
        int n;
        switch (btn)
        {
            case "Add":
                medicalCount.text = string.Empty + (int.Parse(medicalCount.text) + 1);
                ShowDefense(true);
                break;
            case "Reduce":

                n = int.Parse(medicalCount.text);
                // The quantity never goes below 1; at 1 the press is ignored and the page is not
                // redrawn.
                if (n <= 1)
                    return;

                medicalCount.text = string.Empty + (n - 1);
                ShowDefense(true);
                break;
            case "BuyM":
                PropR prop = GameR.propManager.getMedical();
                // On success, n is added to the medical count, and both the page and the header
                // are redrawn.
                n = Shop.Buy(int.Parse(medicalCount.text), prop.price);
                if (n > 0)
                {
                    prop.setCount(prop.count + n);
                    ShowDefense(true);
                    UpdateStore();
                }
                break;
            case "Upgrade":


                // The same next-level cost that ShowDefense displays; after a successful purchase
                // the level rises by exactly one.
                int price = NumericalZombieModeManager.needCoinsUpgrade(PlayerRManager.player.deflevel + 1);
                n = Shop.Buy(1, price);
                if (n > 0)
                {

                    PlayerRManager.player.setDefLevel(PlayerRManager.player.deflevel + 1);
                    ShowDefense(true);
                    UpdateStore();
                }
                break;
        }
    }

    public void ShowSet(bool bShow)
    {
        if (bShow)
        {
            // Inverse of the mapping in OnSSliderChange: a stored value of 1 puts the slider at
            // 0.4.
            sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1f;
            sensitivityV.text = string.Empty + GameR.sensitivityValue;
            smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1f;
            smoothSpeedLabel.text = string.Empty + GameR.smoothSpeed;
            set.SetActive(true);
        }
        else
        {
            set.SetActive(false);
        }
    }

    public void SetBtnResponse()
    {

    }

    public void OnSSliderChange()
    {
        // Maps the slider to the stored value: slider 0 gives 0.2 and slider 1 gives 2.2. The
        // label then shows it with two decimals.
        GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2f;
        sensitivityV.text = string.Empty + GameR.sensitivityValue.ToString("0.00");
    }

    public void OnSSliderChange2()
    {
        // Same mapping as the sensitivity slider, applied to GameR.smoothSpeed, for example slider
        // 0.5 gives 1.2.
        GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2f;
        smoothSpeedLabel.text = string.Empty + GameR.smoothSpeed.ToString("0.00");
    }
}
