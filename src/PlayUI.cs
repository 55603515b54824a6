/*
 * Drives the in-match HUD of a shooter: it shows ammo, consumables, coins, health and per-mode
 * kill, level, task and timer readouts, and turns HUD button presses into gameplay actions.
 * Presses arrive through the static BtnClick.btnname, which PlayBtnResponse reads to heal, buy
 * stock, switch guns, throw a decoy or toggle the sniper scope. The scope state is shared by
 * ShowWp, HideWp and the sniper-shot coroutines through bSight, bShooting, the FOV slider and the
 * current WeaponBehavior. Update makes empty-stock icons blink and animates the decoy cooldown,
 * while ShowTime counts down timed modes once per second and ends the match at zero.
 */
using UnityEngine;
using System.Collections;

public class PlayUI    : MonoBehaviour {

	public GameObject playUI;
	public GameObject sniperShot;
	/// <summary>
	/// Slider value in 0..1 that picks the scoped field of view; HideWp, HideWpFromSniper and
	/// DoCameraFovS turn it into zoomFOV as value * 37 + GameR.fovmin.
	/// </summary>
	public UISlider cameraFovS;

	public GameObject slight;
	float preCameraFovSV;

	public UILabel gunClip;
	public UILabel medicalCount;
	public UILabel coinsCount;
	public UILabel eggCount;
    public UILabel gCount;
	public UILabel killCount;
    public UISprite medicalSS;
    public UISprite clipSS;
    public UISprite gSS;
    public UISprite eggSS;
    /// <summary>
    /// Last blink toggle times for the clip or grenade, decoy and medical sprites; each SSColor
    /// variant owns one, so the three icons blink on separate timers.
    /// </summary>
    private float timeS = 0;
    private float timeS2 = 0;
    private float timeS3 = 0;

    float switchWTime = 0;

    public GameObject egg;
	
	public UISlider bloodSlider;
	
    /// <summary>
    /// Static so other scripts can reach the grenade cooldown; ShowPlay overwrites gCoolTime with
    /// the selected grenade's power.
    /// </summary>
    static public float gStartCoolTime = -100;
    static public float gCoolTime = 10.0f;

	public UISprite eggCool;
	public UISprite gCool;
    /// <summary>
    /// Start time of the decoy cooldown; with the default 60 s length, -100 puts Time.time - (-100)
    /// above 60 from the first frame, so no cooldown shows at match start.
    /// </summary>
    private float eggStartCoolTime = -100;
    private float eggCoolTime = 60;
    /// <summary>
    /// Reciprocal of eggCoolTime (1/60 is about 0.017), kept so Update can multiply instead of
    /// divide when it computes the cooldown fill.
    /// </summary>
    private float eggCoolTime2 = 0.017f;
    private float gCoolTime2 = 0.1f;

	public GameObject eggBtn;
	public GameObject snperIcon;


	[HideInInspector]
	public bool bHide;
    public UISprite genageSprite;
    public UISprite tjWpSprite;
	
	public UILabel curLevel;
    int curTjWeapon;
	
	float tjWpScaleX;
	float tjWpScaleY;
	
	public GameObject ydPanel;
    public UILabel leftTime;
	
	public UILabel task;
	public UILabel taskname;
	
	static public PlayUI playUIScript;

	[HideInInspector]
	public bool bReload;
	[HideInInspector]
	public bool bJump;
	[HideInInspector]
	public bool bCrouch;
	[HideInInspector]
	public bool bZoom;
	/// <summary>
	/// True while the scope overlay is shown and the weapon mesh is hidden.
	/// </summary>
	[HideInInspector]
	public bool bSight;

	/// <summary>
	/// True from a scoped shot until HideWpFromSniper restores the scope; the Zoom button is
	/// ignored while it is set.
	/// </summary>
	bool bShooting;
	
	void Awake(){
        Ads.HasPlayedGame = true;
		// Static instance so other scripts reach this HUD as PlayUI.playUIScript; the last one to
		// wake wins.
		playUIScript = this;
		
		preCameraFovSV = cameraFovS.sliderValue;

		// Maps the 0..1 slider linearly onto the FOV range: a value of 0 gives fovmin and 1 gives
		// fovmax.
		GameR.fov = cameraFovS.sliderValue * (GameR.fovmax - GameR.fovmin) + GameR.fovmin;
		cameraFovS.gameObject.SetActive(false);
		slight.SetActive(false);

        Debug.Log(tjWpSprite);
		ydPanel.SetActive(false);

        GameR.SetGameState(GameState.GAMEPLAY);

        // Needs a main camera carrying CameraKick in the scene; later weapon lookups go through
        // this cached object.
        weaponObj = Camera.main.transform.GetComponent<CameraKick>().weaponObj;
		
	}
	
	// Use this for initialization
	void Start () {
		AdsManager.HideBanner();
        SetRecoWp();
        if (!PlayerRManager.player.IsPlayedGame)
        {
            PlayerRManager.player.IsPlayedGame = true;
        }
	}

	
	// Update is called once per frame
	void Update () {
        // Escape acts on the current state: it opens the pause screen in play, presses Exit on the
        // pause screen, and presses MenuBtn on the game-over screen, writing the static button
        // name first because the handlers read it from there.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (GameR.gameState == GameState.GAMEPLAY)
            {
                PauseUI.pauseUIScript.ShowQPause();
            }
            else if (GameR.gameState == GameState.PAUSE)
            {
                BtnClick.btnname = "Exit";
                PauseUI.pauseUIScript.PauseBtnResponse();
            }
            else if (GameR.gameState == GameState.QGAMEOVER)
            {
                BtnClick.btnname = "MenuBtn";
                OverUI.overUIScript.ResponseQOverBtn();
            }
        }
        SSColor3(medicalSS, GameR.propManager.getMedical().getCount());
        SSColor2(eggSS, GameR.propManager.getDecoy().getCount());
        // Holding the grenade makes the grenade count blink instead of the clip count.
        if (PlayerRManager.player.curSelectedGun == (int)GUNS.G_POWER)
        {
            SSColor(gSS, GameR.propManager.getCurSelectedGrenades().getCount());
        }
        else
        {
            SSColor(clipSS, GameR.weaponManager.GetCurSelectWeapon().getClips());
        }

        // Fill runs from 1 down to 0 over the cooldown, e.g. a 60 s cooldown 15 s in gives 1 - 15
        // * (1/60) = 0.75.
        if (Time.time - eggStartCoolTime <= eggCoolTime)
        {
            if (!eggCool.gameObject.active)
            {
                eggCool.gameObject.SetActiveRecursively(true);
            }
            eggCool.fillAmount = 1 - (Time.time - eggStartCoolTime) * eggCoolTime2;
        }
        else
        {
            if (eggCool.gameObject.active)
            {
                eggCool.gameObject.SetActiveRecursively(false);
            }
        }

        // While the fire button is held the readouts refresh every frame; at other times they
        // refresh only after actions that change them.
        if (FireBtnClick.bPressedFireBtn)
        {
            updatePlayData();
        }
	}

    public void SSColor3(UISprite ss, int count)
    {
        // At zero or less the sprite flips between white and red at most once every 0.5 s, so it
        // blinks about once a second.
        if (count <= 0)
        {
            if (Time.time - timeS3 > 0.5f)
            {
                timeS3 = Time.time;
                if (ss.color == Color.white)
                {
                    ss.color = Color.red;
                }
                else
                {
                    ss.color = Color.white;
                }
            }
        }
        else
        {
            // Restores white only once a blink has happened (timestamp not 0); if the sprite was
            // left red mid-blink, refilled stock turns it back.
            if (timeS3 != 0)
            {
                ss.color = Color.white;
            }
        }
    }

    public void SSColor2(UISprite ss, int count)
    {
        if (count <= 0)
        {
            if (Time.time - timeS2 > 0.5f)
            {
                timeS2 = Time.time;
                if (ss.color == Color.white)
                {
                    ss.color = Color.red;
                }
                else
                {
                    ss.color = Color.white;
                }
            }
        }
        else
        {
            if (timeS2 != 0)
            {
                ss.color = Color.white;
            }
        }
    }

    public void SSColor(UISprite ss, int count)
    {
        if (count <= 0)
        {
            if (Time.time - timeS > 0.5f)
            {
                timeS = Time.time;
                if (ss.color == Color.white)
                {
                    ss.color = Color.red;
                }
                else
                {
                    ss.color = Color.white;
                }
            }
        }
        else
        {
            if (timeS != 0)
            {
                ss.color = Color.white;
            }
        }
    }
	/// <summary>
	/// Rewrites every HUD readout from the managers' current values; it is called by Update while
	/// firing, by ShowPlay and after each purchase, heal, switch or throw.
	/// </summary>
	public void updatePlayData(){
        WeaponR wpr = GameR.weaponManager.GetCurSelectWeapon();

        if (wpr.bSniper)
		{
			sniperShot.SetActive(true);
		}
		else {
			sniperShot.SetActive(false);
		}

        if (GameR.weaponManager.getCurSelectedGun() == (int)GUNS.G_POWER)
        {
            gunClip.text =  string.Empty+wpr.bullets+"/"+wpr.clips; 
        }
        else
        {
            gunClip.text =  string.Empty+wpr.bullets+"/"+wpr.clips; 
        }


		medicalCount.text = "X"+GameR.propManager.getMedical().getCount();
		coinsCount.text = string.Empty+PlayerRManager.player.coins; 
		eggCount.text = "X"+GameR.propManager.getDecoy().getCount(); 

		// Blood is on a 0..100 scale, so 75 gives a slider value of 0.75.
		bloodSlider.sliderValue = (float)(PlayerRManager.player.blood) / 100;
        WeaponR g = GameR.weaponManager.GetWeapon((int)GUNS.G_POWER);
        // Grenade total counts full spare clips plus the loaded ones, e.g. 2 clips of 3 with 1
        // loaded shows X7.
        gCount.text = "X" + ((g.clips) * g.bulletsPerClip + g.bullets);

        GameMode mode = GameR.modeManager.curMode;
        switch (mode)
        {

            case GameMode.CompetitiveMode: 
            case GameMode.KnifeMode:
            {
                // Competitive and knife modes show only kills over total and hide the level, task
                // and timer panels by toggling each label's parent object.
                killCount.text = string.Empty + GangsterQModeManager.killedCount + "/" + (GangsterQModeManager.gangstersCount);
                curLevel.transform.parent.gameObject.SetActive(false);
				
				taskname.transform.parent.gameObject.SetActive(false);
				leftTime.transform.parent.gameObject.SetActive(false);

			
            } break;
            case GameMode.ZombieMode:
            {
                // The zombie kill target adds regular zombies, bosses and medium bosses, e.g. 20 +
                // 1 + 2 shows kills/23.
                int zombiesInit = ZombieQModeManager.zombiesCount + ZombieQModeManager.bossCount + ZombieQModeManager.mediumBossCount;
                killCount.text = string.Empty + ZombieQModeManager.killedCount + "/" + (zombiesInit);
                curLevel.transform.parent.gameObject.SetActive(true);
                curLevel.text = string.Empty + ZombieQModeManager.curSelectLevel;
				
				
            } break;
            case GameMode.EliteMode: 
            {
                killCount.text = string.Empty + EliteQModeManager.killedCount;
                curLevel.transform.parent.gameObject.SetActive(false);
				
            } break;
            case GameMode.BreakBomb:
                {
                    killCount.text = string.Empty + BreakBombModeManager.killedCount + "/" + (BreakBombModeManager.gangstersCount);
                    curLevel.transform.parent.gameObject.SetActive(true);
                    curLevel.text = "L" + BreakBombModeManager.curSelectLevel;
                    // BreakBomb uses the task label for bombs defused over bombs needed, but keeps
                    // the task name panel hidden.
                    task.text = string.Empty + BreakBombModeManager.hasBreakedBombCount + "/" + (BreakBombModeManager.needBreakBombCount);
                    taskname.transform.parent.gameObject.SetActive(false);
                    leftTime.transform.parent.gameObject.SetActive(true);

                } break;
            case GameMode.SniperMode: {
				
                killCount.text = string.Empty + GangsterManagerS.gCountKilled_DefaultMode + "/" + (GangsterManagerS.gCountOneLevel_DefaultMode);
                curLevel.transform.parent.gameObject.SetActive(true);
                curLevel.text = "L" + GangsterManagerS.curSelectLevel;
                leftTime.transform.parent.gameObject.SetActive(true);

			
            } break;
			case GameMode.HostageRescue: {
				killCount.text = string.Empty + HostageRescueModeManager.killedCount + "/" + (HostageRescueModeManager.gangstersCount);
                curLevel.transform.parent.gameObject.SetActive(true);
				curLevel.text = "L" + HostageRescueModeManager.curSelectLevel;
				task.text = string.Empty + HostageRescueModeManager.hasRescueHostageCount + "/" + (HostageRescueModeManager.needRescueHostageCount);
                // HostageRescue is the only mode that shows the task name panel, labelled as the
                // hostage counter.
                taskname.text = "Hostages:";
				taskname.transform.parent.gameObject.SetActive(true);
                leftTime.transform.parent.gameObject.SetActive(true);

			
            } break;
        }

        if (GameR.weaponManager.isJujiCurSelectGun())
		{
			snperIcon.SetActiveRecursively(true);
		}
		else {
			snperIcon.SetActiveRecursively(false);
		}

	}

	/// <summary>
	/// Dispatches on the button name that BtnClick stored before calling in; names that match no
	/// branch do nothing.
	/// </summary>
	public void PlayBtnResponse(){
		string btnname = BtnClick.btnname;
		Debug.Log(btnname);
		if("WpBtn".Equals(btnname)){
			ShowPlay(false);
            // Hides the play HUD and opens the recommendation screen for the gun chosen in
            // SetRecoWp.
            WpRecommend.wpRecommendScript.Show(true, recoGun);
		}
		else if("ReloadBtn".Equals(btnname)){
			bReload = true;
		} 
		else if("Sniper".Equals(btnname)){

		}
		else if("Pause".Equals(btnname)){
            PauseUI.pauseUIScript.ShowQPause();
		}
		else if("Jump".Equals(btnname)){
			bJump = true;
		}		
		else if("Crouch".Equals(btnname)){
			bCrouch = true;
		}	
		else if("SwitchBtn".Equals(btnname)){
			BtnClick.enableClick = false;
			// Closes any scope before the swap so the new weapon starts unscoped with its mesh
			// visible.
			ShowWp();
            // From the grenade slot the switch goes back to the main gun; otherwise it alternates
            // between main and sub gun. PlayerWeapons slots are the gun index plus one.
            if (GameR.weaponManager.getCurSelectedGun() == (int)GUNS.G_POWER)
            {
                GameR.weaponManager.EquipeGun(GameR.weaponManager.getCurSelectedMainGun());
                PlayerWeapons pw3 = weaponObj.GetComponentInChildren<PlayerWeapons>();
                StartCoroutine(pw3.SelectWeapon(GameR.weaponManager.getCurSelectedMainGun() + 1));
            }
            else
            {
                PlayerWeapons pw2 = weaponObj.GetComponentInChildren<PlayerWeapons>();
                if (GameR.weaponManager.getCurSelectedGun() == GameR.weaponManager.getCurSelectedMainGun())
                {
                    GameR.weaponManager.EquipeGun(GameR.weaponManager.getCurSelectedSubGun());
                    StartCoroutine(pw2.SelectWeapon(GameR.weaponManager.getCurSelectedSubGun() + 1));
                }
                else
                {
                    GameR.weaponManager.EquipeGun(GameR.weaponManager.getCurSelectedMainGun());
                    StartCoroutine(pw2.SelectWeapon(GameR.weaponManager.getCurSelectedMainGun() + 1));
                }
            }
            Debug.Log(GameR.weaponManager.getCurSelectedSubGun());
            Debug.Log(GameR.weaponManager.getCurSelectedMainGun());
            updatePlayData();
        }
        else if ("ClipCount".Equals(btnname))
        {
            if (GameR.weaponManager.getCurSelectedGun() != (int)GUNS.G_POWER)
            {
                WeaponR curSelectWeapon = GameR.weaponManager.GetCurSelectWeapon();
                int price = curSelectWeapon.getClipPrice();
                // Shop.Buy returns how many units were bought; a zero return leaves the stock
                // unchanged.
                int c = Shop.Buy((int)MONEY_TYPE.GOLD, price);
                if (c != 0)
                {
                    curSelectWeapon.setClips(curSelectWeapon.getClips() + c, false);
                    PlayerWeapons pw2 = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
                    // Pushes the new clip count into the live weapon behaviour so its ammo matches
                    // the model.
                    pw2.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>().SetAmmo();
                    updatePlayData();
                }
            }
            else
            {
                PropR p = GameR.propManager.getCurSelectedGrenades();
                int c = Shop.Buy((int)MONEY_TYPE.GOLD, p.getPrice());
                if (c != 0)
                {
                    p.setCount(p.getCount() + c, false);
                    updatePlayData();
                }
            }
        }
        else if ("MedicalBtn".Equals(btnname))
        {
            PropR med = GameR.propManager.getMedical();
            PlayerR player = PlayerRManager.player;
            if (med.getCount() > 0)
            {
                // At full health the press does nothing and the medkit is kept.
                if (player.blood >= 100)
                {
                    return;
                }
                // Heals 40 and clamps at 100, e.g. 75 + 40 = 115 is cut to 100, so the medkit
                // still costs one when part of the heal is lost.
                player.setBlood(player.blood + 40);
                if (player.blood > 100)
                {
                    player.setBlood(100);
                }
                med.setCount(med.getCount() - 1, false);
                BtnClick.enableClick = false;
                GameSoundResPlayR.gameSoundResPlayR.DrinkMedkitSound();
                
            }
            else
            {
                // With no medkits the press tries to buy one instead of healing.
                int c = Shop.Buy((int)MONEY_TYPE.GOLD, med.getPrice());
                if (c != 0)
                {
                    med.setCount(med.getCount() + c, false);
                }

            }
            updatePlayData();
        }
        else if ("GenageBtn".Equals(btnname))
        {
            // The first press equips the grenade slot (ITEMG); a press while already holding
            // grenades buys more.
            if (GameR.weaponManager.getCurSelectedGun() != (int)GUNS.G_POWER)
            {
                ShowWp();
                PlayerWeapons pw2 = weaponObj.GetComponentInChildren<PlayerWeapons>();
                PlayerRManager.player.setCurSelectedGun((int)GUNS.G_POWER);
                StartCoroutine(pw2.SelectWeapon((int)PlayerWeapons.WPS.ITEMG));
            }
            else
            {
                PropR grenade3 = GameR.propManager.getCurSelectedGrenades();
                int c3 = Shop.Buy((int)MONEY_TYPE.GOLD, grenade3.getPrice());
                if (c3 != 0)
                {
                    grenade3.setCount(grenade3.getCount() + c3, false);
                    updatePlayData();
                }
            }
        }
        else if ("Decoy".Equals(btnname))
        {
            PropR decoy = GameR.propManager.getDecoy();
            // With none in stock the press only tries to buy, and returns without throwing.
            if (decoy.getCount() <= 0)
            {
                int c = Shop.Buy((int)MONEY_TYPE.GOLD, decoy.getPrice());
                if (c != 0)
                {
                    decoy.setCount(decoy.getCount() + c, false);
                    updatePlayData();
                }
                return;
            }
            if (Time.time - eggStartCoolTime <= eggCoolTime)
            {
                ShowMessage.msg.showMsg(GameStringR.eCooling);
            }
            else
            {
                // The cooldown restarts before the Egg.bHasEgg check, so a press while a decoy
                // already exists starts the cooldown but spawns nothing.
                eggStartCoolTime = Time.time;
                if (!Egg.bHasEgg)
                {
                    Transform player = PlayerRManager.player.playerController.transform;

                    // Keeps only the player's yaw so the decoy spawns level and is pushed
                    // horizontally along the facing direction.
                    Vector3 cef = player.eulerAngles;
                    cef.z = 0;
                    cef.x = 0;
                    GameObject go = Instantiate(GameR.propManager.getDecoy().pref, player.position, Quaternion.Euler(cef.x, cef.y, cef.z));
                    go.GetComponent<Rigidbody>().AddForce(go.transform.forward * 2500);
                    decoy.setCount(decoy.getCount() - 1, false);
                    Egg.liveTime = 10;
                    updatePlayData();
                }
            }
        }
        else if ("RecommandWP".Equals(btnname))
        {
            TJWpUI.tJWpUIScript.ShowRecommandWp(curTjWeapon);
        }
        else if ("NewGift".Equals(btnname))
        {
            NewPGiftUI.newpGiftUIScript.ShowNewPGiftUI(true);
        }
        else if ("Zoom".Equals(btnname))
        {
            BtnClick.enableClick = false;

            // The switch sound plays before the bShooting check, so it also plays when the toggle
            // is ignored.
            GameSoundResPlayR.gameSoundResPlayR.SwitchShotSound();
            if (bShooting)
            {
                return;
            }
            bZoom = true;
            // Toggles the scope: scoped goes to unscoped through ShowWp, unscoped goes to scoped
            // through HideWp.
            if (bSight)
            {
                ShowWp();
            }
            else
            {
                HideWp();
            }
        }
    }
	
	/// <summary>
	/// Called after a scoped shot: ShowWpDeleay2 drops the scope 0.01 s later and HideWpFromSniper
	/// restores it after the weapon's fire interval, so the view leaves the scope for one shot
	/// cycle.
	/// </summary>
	public void  ShowWpFromSniper ( ) {
		
		if (!bSight) {
			return;
		}
		bShooting = true;
		StartCoroutine ( HideWpFromSniper ( ) );
		StartCoroutine ( ShowWpDeleay2 ( ) );
	}
	
	public IEnumerator  HideWpFromSniper ( ) {
		// Waits the current weapon's FRATES before re-scoping; a ShowWp in between stops this
		// coroutine, so the scope stays closed.
		yield return new WaitForSeconds(GameR.weaponManager.GetCurSelectWeapon().FRATES);
		
		cameraFovS.gameObject.SetActive(true);
		bSight = true;
		slight.SetActive(true);
		
		PlayerWeapons pw2 =Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
            WeaponBehavior currentWeapon = pw2.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>();
            currentWeapon.weaponMesh.SetActive(false);
            // Scoped FOV grows with the slider: 0 gives fovmin and 1 gives fovmin + 37.
            currentWeapon.zoomFOV = cameraFovS.sliderValue * 37 + GameR.fovmin;
			bShooting = false;
	}

    public void ShowWp()
    {
        // Stops every coroutine on this component, including a pending HideWpFromSniper, so closing
        // the scope can never be undone by a delayed re-scope; the ShowTime countdown is started again.
        StopAllCoroutines();
        if(GameR.gameState==GameState.GAMEPLAY) StartShowTime();

        cameraFovS.gameObject.SetActive(false);
        bSight = false;
        slight.SetActive(false);
        PlayerWeapons pw2 = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
        WeaponBehavior currentWeapon = pw2.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>();
        // 60 is the unscoped field of view written back to the weapon.
        currentWeapon.zoomFOV = 60;
        currentWeapon.weaponMesh.SetActive(true);
		bShooting = false;
    }
	
	/// <summary>
	/// The short wait lets the shot start before the scope is dropped; unlike ShowWp it leaves
	/// bShooting set for HideWpFromSniper to clear.
	/// </summary>
	public IEnumerator ShowWpDeleay2 ( ) {
		yield return new WaitForSeconds(0.01f);
		cameraFovS.gameObject.SetActive(false);
		bSight = false;
		slight.SetActive(false);
		PlayerWeapons pw2 =Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
		WeaponBehavior currentWeapon = pw2.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>();
		currentWeapon.zoomFOV = 60;
		currentWeapon.weaponMesh.SetActive(true);		
	}

    void ShowWpDeleay()
    {
        cameraFovS.gameObject.SetActive(false);
        bSight = false;
        slight.SetActive(false);
        PlayerWeapons pw2 = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
        WeaponBehavior currentWeapon = pw2.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>();
        currentWeapon.zoomFOV = 60;
        currentWeapon.weaponMesh.SetActive(true);
    }

    public void HideWp()
    {
        // Scoping applies only to a sniper gun that is not already scoped; otherwise nothing
        // changes.
        if (bSight || !(GameR.weaponManager.isSniper(PlayerRManager.player.curSelectedGun)))
        {
            return;
        }
        cameraFovS.gameObject.SetActive(true);
        bSight = true;
        slight.SetActive(true);
        PlayerWeapons pw2 = Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
        WeaponBehavior currentWeapon = pw2.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>();
        currentWeapon.weaponMesh.SetActive(false);
        currentWeapon.zoomFOV = cameraFovS.sliderValue * 37 + GameR.fovmin;
       
    }
    
	public void UnlockWeaponCallback ( ) {
		// Equips the weapon index held in curTjWeapon.
		GameR.weaponManager.SwitchWeapon(curTjWeapon);
		
		ShowTjWeapon();
	}
    
	public void ShowTjWeapon ( ) {
	
	}
	
	/// <summary>
	/// Showing enters GAMEPLAY, sets the cooldown lengths from the decoy's and grenade's power, and
	/// refreshes the readouts; hiding turns off only the HUD root and the radar.
	/// </summary>
	public void ShowPlay(bool bShow)
    {
        if (bShow)
        {
            GameR.SetGameState(GameState.GAMEPLAY);
            // The yd panel appears only while ydcount is below 2 and hides itself 8 s later
            // through Invoke by method name.
            if (GameR.gameManager.ydcount >= 2)
            {
                ydPanel.SetActive(false);
            }
            else
            {
                ydPanel.SetActive(true);
                Invoke("HideYDPanel", 8f);
            }
            playUI.SetActive(true);
            cameraFovS.gameObject.SetActive(false);
            this.eggCoolTime = GameR.propManager.getDecoy().getPower();
            gCoolTime = GameR.propManager.getCurSelectedGrenades().getPower();
            // Precomputes reciprocals for the cooldown fill, e.g. power 60 gives 1/60; a power of
            // 0 would give an infinite factor.
            this.eggCoolTime2 = 1 / this.eggCoolTime;
            this.gCoolTime2 = 1 / gCoolTime;
            if (GameR.modeManager.curMode == GameMode.ZombieMode)
            {
                // The decoy cooldown indicator is visible only in ZombieMode.
                eggCool.transform.parent.gameObject.SetActive(true);
            }
            else
            {
                eggCool.transform.parent.gameObject.SetActive(false);
            }
            ShowTjWeapon();
            updatePlayData();
            radar.SetActive(true);
        }
        else
        {
            playUI.SetActive(false);
            radar.SetActive(false);
        }
    }
	public void HideYDPanel () {
		ydPanel.SetActive(false);
	}
    
	/// <summary>
	/// Applies the slider's current value to the weapon's zoomFOV with the same mapping that
	/// scoping uses.
	/// </summary>
	public void DoCameraFovS(){
		PlayerWeapons pw2 =Camera.main.transform.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>();
		WeaponBehavior currentWeapon = pw2.weaponOrder[GameR.weaponManager.getCurSelectedGun() + 1].GetComponent<WeaponBehavior>();
		currentWeapon.zoomFOV = cameraFovS.sliderValue * 37 + GameR.fovmin;
		
	}
	
	public void  StartShowTime (){
		// Stops any running countdown by name before starting a new one, so only one ShowTime
		// ticks at a time.
		StopCoroutine("ShowTime");
		StartCoroutine("ShowTime");
	}
	
	/// <summary>
	/// Ticks once a second while in GAMEPLAY and stops as soon as the state changes; modes without
	/// a timer leave timeV at 1, so the loop keeps ticking without writing the label.
	/// </summary>
	IEnumerator  ShowTime (){
		int timeV=1;
		while(timeV>=0){
			if(GameR.gameState!=GameState.GAMEPLAY){
				StopCoroutine("ShowTime");
				break;
			}
			string showTime="";
			 GameMode mode = GameR.modeManager.curMode;
			switch (mode) {
			case GameMode.SniperMode: 
					// Remaining time is the limit minus the time elapsed since playTime, truncated
					// by the int cast, e.g. 120 - (55.4 - 10) = 74.6 shows 74.
					timeV = (int)(GangsterManagerS.timeLimit - (Time.time - GangsterManagerS.playTime));
				
					showTime = string.Empty + timeV;
					leftTime.text = showTime;
					// Reaching zero marks the match as over and lost and shows the game-over
					// screen with argument 1.
					if(timeV<=0){
						GameR.gameManager.bGameOver = true;
						GameR.gameManager.bWin = false;
						OverUI.overUIScript.ShowGameOver(1);
					}
				break;
			case GameMode.BreakBomb: {
					timeV = (int)(BreakBombModeManager.timeLimit - (Time.time - BreakBombModeManager.playTime));
					
					showTime = string.Empty + timeV;
					leftTime.text = showTime;
					if(timeV<=0){
						GameR.gameManager.bGameOver = true;
						GameR.gameManager.bWin = false;
						OverUI.overUIScript.ShowGameOver(1);
					}
				
            } break;
			case GameMode.HostageRescue: {
					timeV = (int)(HostageRescueModeManager.timeLimit - (Time.time - HostageRescueModeManager.playTime));
					
					showTime = string.Empty + timeV;
					leftTime.text = showTime;
					if(timeV<=0){
						GameR.gameManager.bGameOver = true;
						GameR.gameManager.bWin = false;
						OverUI.overUIScript.ShowGameOver(1);
					}
				
            } break;
			}
			
			yield return new WaitForSeconds(1);
		}
	}

	
    public GameObject weaponObj;
    public GameObject radar;
    public TweenAlpha bloodTweenAlpha;
	
	public void ShowRecoWp(bool bShow){
		if(bShow){
			// The button and its per-gun icons are looked up by child path; each icon is named
			// after the GUNS value.
			playUI.transform.Find("rightbottom/WpBtn").gameObject.SetActive(bShow);
			Transform tf = playUI.transform.Find("rightbottom/WpBtn/"+recoGun);
			
			// Guns without a matching icon child leave only the button visible.
			if(tf!=null){
				tf.gameObject.SetActive(true);
			}
		}else{
			playUI.transform.Find("rightbottom/WpBtn").gameObject.SetActive(bShow);
		}
	}

    public void ShowRecoWpSprite(bool bShow)
    {
        Transform tf = playUI.transform.Find("rightbottom/WpBtn/" + recoGun);

        if (tf != null)
        {
            tf.gameObject.SetActive(bShow);
        }
    }
	
	GUNS recoGun;
	
	public void SetRecoWp ( ) {
	
		// Asks the recommendation screen for a random gun index and stores it in recoGun.
		int wpIndex = WpRecommend.wpRecommendScript.ShowRandowGun();
		
		// GUNS.NULL means no weapon to recommend, and the button is then hidden.
		if(wpIndex!=(int)GUNS.NULL){
				// Hides the icon of the previous recoGun before recoGun is overwritten; after the
				// assignment the old icon could no longer be found.
				ShowRecoWpSprite(false);
				recoGun = (GUNS)wpIndex;
				ShowRecoWp(true);
		}else{
			ShowRecoWp(false);
		}
	}
	
	/// <summary>
	/// Closes the scope, equips the gun in both managers, and selects its PlayerWeapons slot at gun
	/// index plus one.
	/// </summary>
	public void SwitchWp( GUNS gun){
		ShowWp();
		PlayerWeapons pw = weaponObj.GetComponentInChildren<PlayerWeapons>();
		GameR.weaponManager.EquipeGun((int)gun);
		PlayerRManager.player.setCurSelectedGun((int)gun);
		StartCoroutine(pw.SelectWeapon((int)gun + 1));
	}
}
