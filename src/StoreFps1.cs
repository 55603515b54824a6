/*
 * Runs the store menu's level, weapon, shop, rank and setting panels, and routes every button
 * through OnClick by the clicked object's name. ShowWp, ShowShop, ShowRank, ShowLevel and
 * ShowSetting each show one panel under storeFps1, set GameR.gameState, highlight a tab and refill
 * labels from PlayerRManager.player and the GameR managers. Map, mode and level choices live in
 * the managers' state, which ShowLevel reads back to redraw the grid. Outside hostage rescue, Play
 * starts an async scene load with activation held; OnGUI tracks its progress and CompleteSlider
 * releases it.
 */
using UnityEngine;
using System.Collections;

public class StoreFps1 : MonoBehaviour {
	/// <summary>
	/// Set in Start to the live instance, so other code can reach the store through the class.
	/// </summary>
	public static StoreFps1 storeScript;
	public GameObject storeFps1;
	public GameObject wpFps1;
	public GameObject shopFps1;
	public GameObject setFps1;
	public GameObject mapFps1;
	public GameObject rankFps1;
	public Transform wpBtn;
	public Transform shopBtn;
	public Transform setBtn;
	public Transform mapBtn;
	public Transform rankBtn;
	public Transform[] selectedTab;

	// wps
	public UILabel coins;

	// maps
	public Transform[] maps;
	public Transform[] selectModes;
	public Transform[] modes;

	// 右上角武器数据
	public UILabel wpName;
	public UISprite weapon;
	public UILabel power;
	public UILabel frate;
	public UILabel price;
	public GameObject buyBtn;
	public GameObject buyClipBtn;
	public UILabel  clipPrice;
	public GameObject equipBtn;
	public GameObject equip;
	public UILabel clips;
	public Transform[] wpList;
	/// <summary>
	/// Ratios of the weapon widget's layout size to the reference sprite's atlas size. Start sets
	/// them, and ShowWp applies them to every weapon sprite.
	/// </summary>
	private float wpScaleX;
	private float wpScaleY;

	// setting
	public UISlider smoothSpeedSlider;
	public UILabel smoothSpeedLabel;
	public UISlider sensitivity;
	public UILabel sensitivityValue;
	public UILabel defense;
	public UILabel input;
	// wv
	public GameObject wVFreeCoinsBtn;

	/// <summary>
	/// Zero-based index of the weapon shown in the detail panel. It starts at 0 and is set from a
	/// WeaponWn button name.
	/// </summary>
	private int curWp;

	// level
	public UILabel[] levelModes;
	public UILabel[] customModes;
	public UILabel[] hostageModes;
	public Transform level;
	public Transform lr;
	public Transform gangsterAndAiSet;
	public UILabel modeDesc;
	/// <summary>
	/// Zero-based page of the level grid. PreBtn stops it at 0, and NextBtn has no upper bound.
	/// </summary>
	private int curPage;
	/// <summary>
	/// Slots per page: slot n on page p is level p*9+n.
	/// </summary>
	private int levelCount = 9;
	/// <summary>
	/// One-based level number highlighted in the grid, kept in step with the current mode manager's
	/// curSelectLevel.
	/// </summary>
	private int curSelectLevel = 1;
//	敌人数目
	public UILabel eCount;
	public UISlider eAiSlider;


	// Use this for initialization
	void Start () {
		wpScaleX = weapon.localSize.x/weapon.atlas.GetSprite("1AK47").width;
		wpScaleY = weapon.localSize.y/weapon.atlas.GetSprite("1AK47").height;

		storeScript = this;
		HideAll();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public void updateStoreFps1(){
		coins.text = string.Empty + PlayerRManager.player.coins;
	}

	public void OnClick(){

		// Ignores every click while a level is loading, including the click sound.
		if(GameR.gameState == GameState.PROGRESS){
			return;
		}

		// Buy and Equip play their own sounds and clear this flag; any early return also skips the
		// click sound at the end.
		bool playSound = true;
		switch (UIButton.current.gameObject.name) {
		case "ACBtn":
			int level = 0;
			for (int i = 0; i < 5; i++) {
				PlayerRManager.player.getCTJ(i+1);
				if(level < (int)(PlayerRManager.player.CWin*0.3f)){
					level = (int)(PlayerRManager.player.CWin*0.3f);
				}
				
				int tempLevel = GameR.modeManager.getBombBreakModeLevel(i);
				if(level < tempLevel){
					level = tempLevel;
				}
				tempLevel = GameR.modeManager.getHostageRescueModeLevel(i);
				if(level < tempLevel){
					level = tempLevel;
				}
			}
	break;
		case "DHModeBtn":
			break;
		case "ExitBtn":
			HideAll();
			MenuFps1.menuScript.ShowMenu();
			break;
		case "weaponBtn":
			ShowWp();
			break;
		case "ShopBtn":
			ShowShop();
			break;
		case "LevelBtn":
				ShowLevel(false);
			break;
		case "SettingBtn":
			ShowSetting();
			break;
		case "rankBtn":
			ShowRank();
			break;
		case "CoinsBtn":
			ShowShop();
			break;
		case "FreeCoinsBtn":

			// Only in the Windows editor: adds coins and returns at once, so no click sound plays.
			if (Application.platform==RuntimePlatform.WindowsEditor) {
				PlayerRManager.player.setCoins(PlayerRManager.player.coins+10000000);
				return;
			}
			break;
		case "WVFreeCoinsBtn":
			break;
		case "PlayBtn":
			{
				// Hostage rescue opens the level info panel instead of loading; other modes start
				// the async load and show its progress bar.
				GameMode cgm = GameR.modeManager.curMode;
				if(cgm == GameMode.HostageRescue){
					LevelInfoFps1.levelInfoFps1.ShowLevelInfo(true);
				}
				else{
					// StartCoroutine runs loadScene up to its first yield at once, so GameR.async
					// is set before OnGUI starts reading it.
					StartCoroutine(loadScene());
					ShowProgressUI();
				}
			}
			break;
		// SetCurMapIndex takes one-based indices while GetMapByIndex takes zero-based ones, so
		// mission03 checks map 2 and selects 3.
		case "mission01":
			GameR.mapManager.SetCurMapIndex(1);

			ShowLevel(false);
			break;
		case "mission02":
			GameR.mapManager.SetCurMapIndex(2);
			ShowLevel(false);
			break;
		case "mission03":
			MapR map3 = GameR.mapManager.GetMapByIndex(2);
			if( map3.active ){
				GameR.mapManager.SetCurMapIndex(3);
				ShowLevel(false);
			}
			else{
				// A positive return from Shop.Buy counts as a purchase. Only then is the map
				// selected and marked active, so a failed purchase leaves the current map
				// unchanged.
				if(Shop.Buy(1, map3.price) > 0) {
					GameR.mapManager.SetCurMapIndex(3);
					map3.setActive(true);
					ShowLevel(false);
				}
			}
			break;
		case "mission04":
			MapR map4 = GameR.mapManager.GetMapByIndex(3);
			if( map4.active ){
				GameR.mapManager.SetCurMapIndex(4);
				ShowLevel(false);
			}
			else{
				if(Shop.Buy(1, map4.price) > 0) {
					GameR.mapManager.SetCurMapIndex(4);
					map4.setActive(true);
					ShowLevel(false);
				}
			}
			break;
		case "mission05":
			MapR map5 = GameR.mapManager.GetMapByIndex(4);
			if( map5.active ){
				GameR.mapManager.SetCurMapIndex(5);
				ShowLevel(false);
			}
			else{
				if(Shop.Buy(1, map5.price) > 0) {
					GameR.mapManager.SetCurMapIndex(5);
					map5.setActive(true);
					ShowLevel(false);
				}
			}
			break;
		case "PreBtn":
			// Page 0 is the floor; the early return also skips the click sound.
			if(curPage <= 0)
				return;
			curPage--;
			ShowLevel(false);
			break;
		case "NextBtn":
			curPage++;
			ShowLevel(false);
			break;
		case "BuyBtn":
			playSound = false;
			GameSoundResR.gameSoundRes.PlayBuyBullet();
			WeaponR weapon = GameR.weaponManager.GetWeapon(curWp);
			// The weapon is marked owned and equipped only when the purchase returns a positive
			// count.
			if(Shop.Buy(1,weapon.price)>0){
				weapon.setActive(true,false);
				GameR.weaponManager.EquipeGun(curWp);
				ShowWp();
			}
			break;
		case "BuyClipBtn":
			WeaponR w =GameR.weaponManager.GetWeapon(curWp);
			// Clips can only be bought for an owned weapon; otherwise a message shows and the
			// click sound is skipped.
			if(!w.active){
				ShowMessage.msg.showMsg(GameStringR.cantBuyBullet);
				return;
			}

				int price = w.getClipPrice();
				// Requests a batch of five clips. The returned count, not five, is added to the
				// clips.
				int buyCount = Shop.Buy(5,price);
				if(buyCount>0){
					w.setClips(w.clips+buyCount,false);
					ShowWp();
					GameR.gameSoundRes.PlayBuyBullet();
				}
			break;
		case "EquipBtn":
			playSound = false;
			GameSoundResR.gameSoundRes.PlayEquip();
			GameR.weaponManager.EquipeGun(curWp);
			ShowWp();
			break;
		case "Upgrade":// 设置中的defence
			int num;
			// TryParse leaves num at 0 for empty or non-numeric text, so such input buys nothing.
			int.TryParse(input.text, out num);
			if(num>0){
				// Asks for num units at a price of 1 each and raises defense by the count
				// returned.
				int upgradeCount = Shop.Buy(num,1);
				if(upgradeCount>0){
					PlayerRManager.player.setDefense(PlayerRManager.player.defense+upgradeCount);
					ShowSetting();
				}
			}
			break;
		case "02BreakBombBtn":
			GameR.modeManager.setCurMode(GameMode.BreakBomb);
			ShowLevel(false);
			break;
		case "03RescueHostageBtn":
			GameR.modeManager.setCurMode(GameMode.HostageRescue);
			ShowLevel(false);
			break;
		case "01CompetitiveBtn":
			GameR.modeManager.setCurMode(GameMode.CompetitiveMode);
			ShowLevel(false);
			break;
		case "Add":
			GangsterQModeManager.eCount++;
			eCount.text = string.Empty+GangsterQModeManager.eCount;
			break;
		case "Reduce":
			// Keeps the enemy count at 2 or more; Add has no upper limit.
			if(GangsterQModeManager.eCount<=2)
				return;
			GangsterQModeManager.eCount--;
			eCount.text = string.Empty+GangsterQModeManager.eCount;
			break;
		case "Map1Mode1":
			int currentMap = int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty));
			break;
		case "Map1Mode2":
			int currentMap2 = int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty));
			PlayerRManager.player.getCTJ(currentMap2);
			break;
		case "Map1Mode3":
			int currentMap3 = int.Parse(UIButton.current.transform.parent.name.Replace("Map",string.Empty));
			break;
		default:
			if(UIButton.current.gameObject.name.StartsWith("Level")){
				// Button LevelN maps to level N on the current page: Level3 on page 1 gives 3+9*1
				// = 12.
				int choiseLevel = int.Parse(UIButton.current.gameObject.name.Replace("Level",string.Empty)) + levelCount*curPage;
				Debug.Log("level:"+choiseLevel);
				int curMaxChoiseLevel = 1;
				GameMode cgm = GameR.modeManager.curMode;
				switch(cgm){
				case GameMode.BreakBomb:
					// The mode getters take a zero-based map index, hence curMapIndex-1. In
					// competitive mode the limit stays 1.
					curMaxChoiseLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1);
					break;
				case GameMode.HostageRescue:
					curMaxChoiseLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1);
					break;
				case GameMode.CompetitiveMode:
					break;
				}
				// Levels above the limit are ignored. An allowed level is stored in the mode
				// manager, and the grid is redrawn with that selection kept.
				if(choiseLevel <= curMaxChoiseLevel){
					GameMode cgm1 = GameR.modeManager.curMode;
					switch(cgm1){
					case GameMode.BreakBomb:
						BreakBombModeManager.curSelectLevel = choiseLevel;
						break;
					case GameMode.HostageRescue:
						HostageRescueModeManager.curSelectLevel = choiseLevel;
						break;
					case GameMode.CompetitiveMode:
						break;
					}
					ShowLevel(true);
				}
			}else if(UIButton.current.gameObject.name.StartsWith("WeaponW")){
				// Button names are one-based: WeaponW3 selects weapon index 2.
				curWp = int.Parse(UIButton.current.gameObject.name.Replace("WeaponW",string.Empty))-1;
				ShowWp();
			}
			break;
		}

		if(playSound){
			GameSoundResR.gameSoundRes.ButtonClick();
		}
	}

	private void ShowSelectedTab(int tabIndex)
	{
		// Only the tab at tabIndex is shown. Callers pass 0 for level, 1 for weapon, 2 for shop, 3
		// for rank and 4 for setting.
		for (int i = 0; i < selectedTab.Length; i++)
		{
			if (i == tabIndex)
			{
				selectedTab[i].gameObject.SetActive(true);
			}
			else
			{
				selectedTab[i].gameObject.SetActive(false);
			}
		}
	}

	public void ShowWp(){
		GameR.gameState = GameState.WEAPON;
		storeFps1.SetActive(true);
		wpFps1.SetActive(true);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);

		ShowSelectedTab(1);

		WeaponR weaponEntity = GameR.weaponManager.GetWeapon(curWp);
		wpName.text = string.Empty + weaponEntity.name;
		weapon.spriteName = weaponEntity.spriteName;
		power.text = string.Empty + weaponEntity.attackPower;
		frate.text = string.Empty + weaponEntity.FRATES;
		clips.text = string.Empty+weaponEntity.clips;
		// Sizes the sprite from its atlas size times the ratios from Start, so every weapon keeps
		// the reference sprite's scale.
		weapon.width = (int)(wpScaleX * weapon.atlas.GetSprite(weapon.spriteName).width);
		weapon.height = (int)(wpScaleY * weapon.atlas.GetSprite(weapon.spriteName).height);
		// An owned weapon offers clip purchase and equip; an unowned one offers only buying at its
		// price.
		if(weaponEntity.active){
			buyBtn.gameObject.SetActive(false);
			price.gameObject.SetActive(false);
			buyClipBtn.SetActive(true);
			// Shows the price of the five-clip batch that BuyClipBtn requests.
			clipPrice.text = string.Empty + 5*weaponEntity.clipPrice;

			if(GameR.weaponManager.CheckCurGunEquiped(curWp)){
				equip.SetActive(true);
				equipBtn.SetActive(false);
			}
			else{
				equip.SetActive(false);
				equipBtn.SetActive(true);
			}
		}else{
			buyClipBtn.SetActive(false);
			buyBtn.SetActive(true);
			price.text = string.Empty+weaponEntity.price;
			price.gameObject.SetActive(true);
			equip.SetActive(false);
			equipBtn.SetActive(false);
		}

		// Entry i shows weapon i. Its price block shows only while the weapon is unowned, and its
		// lock child is active only on the selected entry.
		for (int i = 0; i < wpList.Length; i++) {
			weaponEntity = GameR.weaponManager.GetWeapon(i);
			UILabel name = wpList[i].Find("Name").GetComponent<UILabel>();
			name.text = weaponEntity.name;
			Transform priceT = wpList[i].Find("Price");
			UILabel price1 = priceT.Find("Price").GetComponent<UILabel>();
			if(weaponEntity.active){
				priceT.gameObject.SetActive(false);
			}else{
				price1.text = string.Empty+weaponEntity.price;
				priceT.gameObject.SetActive(true);
			}
			UISprite wp = wpList[i].Find("Sprite").GetComponent<UISprite>();
			Transform Lock = wpList[i].Find("lock");
			
			if(curWp == i){
				Lock.gameObject.SetActive(true);
			}
			else{
				Lock.gameObject.SetActive(false);

			}
		}
		coins.text = string.Empty + PlayerRManager.player.coins;
	}

	public void ShowRank(){
		GameR.gameState = GameState.WEAPON;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(true);
		
		ShowSelectedTab(3);

		// Fills four map rows. For each map, CWin is read right after getCTJ is passed i+1, while
		// the mode getters are passed i.
		for (int i = 0; i < 4; i++) {
			levelModes[i].text = string.Empty+GameR.modeManager.getBombBreakModeLevel(i);
			hostageModes[i].text = string.Empty+GameR.modeManager.getHostageRescueModeLevel(i);
			PlayerRManager.player.getCTJ(i+1);
			customModes[i].text = string.Empty+PlayerRManager.player.CWin;
		}
	}

	public void ShowShop(){
		GameR.gameState = GameState.SHOP2;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(true);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
		
		ShowSelectedTab(2);

		coins.text = string.Empty + PlayerRManager.player.coins;
	}

	private void ShowSelectedMode(int modeIndex){
		for (int i = 0; i < selectModes.Length; i++)
		{
			if (i == modeIndex)
			{
				selectModes[i].gameObject.SetActive(true);
			}
			else
			{
				selectModes[i].gameObject.SetActive(false);
			}
		}
	}

	public void ShowMode(){
		GameMode cgm = GameR.modeManager.curMode;
		switch(cgm){
		case GameMode.BreakBomb:
			ShowSelectedMode(1);
			modeDesc.text = "CHOOSE LEVEL";
			break;
		case GameMode.HostageRescue:
			modeDesc.text = "CHOOSE LEVEL";
			ShowSelectedMode(2);
			break;
		case GameMode.CompetitiveMode:
			modeDesc.text = "SET COUNT AND AI";
			ShowSelectedMode(0);
			break;
		}
	}

	public void ShowLevel(bool bSelectedLevel){
		// ShowMode runs first, so the mode marker and description match curMode.
		ShowMode();
		GameR.gameState = GameState.LEVEL;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(true);
		rankFps1.SetActive(false);

		ShowSelectedTab(0);

		for (int i = 0; i < maps.Length; i++) {
			// curMapIndex is one-based, so maps[i] is marked when it equals i+1.
			if(GameR.mapManager.curMapIndex == (i+1)){
				maps[i].gameObject.SetActive(true);
			}
			else{
				maps[i].gameObject.SetActive(false);
			}
			MapR map = GameR.mapManager.GetMapByIndex(i);
			// Each map's lock COIN sibling shows the price while the map is not active.
			Transform lockT =maps[i].parent.Find("lock COIN");
			if( map.active == true){
				lockT.gameObject.SetActive(false);
			}
			else{
				lockT.gameObject.SetActive(true);
				Transform result = lockT.Find("Result");
				result.GetComponent<UILabel>().text = string.Empty+map.price;
			}
		}	
		GameMode cgm = GameR.modeManager.curMode;
		switch(cgm){
		case GameMode.BreakBomb:
		case GameMode.HostageRescue:
			gangsterAndAiSet.gameObject.SetActive(false);
			lr.gameObject.SetActive(true);
			level.gameObject.SetActive(true);
			// If bSelectedLevel is false, the selection resets to the limit level; if true, the
			// stored selection is kept.
			ShowMapsInfo(bSelectedLevel);
			break;
		case GameMode.CompetitiveMode:
			gangsterAndAiSet.gameObject.SetActive(true);
			level.gameObject.SetActive(false);
			lr.gameObject.SetActive(false);
			ShowAiAndECount();
			break;
		}
		
		coins.text = string.Empty + PlayerRManager.player.coins;
	}


	private void ShowMapsInfo(bool bSelectedLevel){
		for(int i = 0; i < levelCount; i++){
			// One-based level number for this slot: on page 2, slot i=0 is level 19.
			int levelIndex = curPage * levelCount + i + 1;
			UILabel levelNum = level.Find("Level"+(i+1)).Find("Num1").GetComponent<UILabel>();
			levelNum.text = string.Empty+levelIndex;
			UISprite background = level.Find("Level"+(i+1)).Find("Background").GetComponent<UISprite>();
			Transform stars1 = level.Find("Level"+(i+1)).Find("Stars1");
			Transform stars2 = level.Find("Level"+(i+1)).Find("Stars2");
			Transform stars3 = level.Find("Level"+(i+1)).Find("Stars3");
			int currentMaxChoiseLevel = 1;
			GameMode cgm = GameR.modeManager.curMode;
			switch(cgm){
			case GameMode.BreakBomb:
				currentMaxChoiseLevel = GameR.modeManager.getBombBreakModeLevel(GameR.mapManager.curMapIndex-1);
				break;
			case GameMode.HostageRescue:
				currentMaxChoiseLevel = GameR.modeManager.getHostageRescueModeLevel(GameR.mapManager.curMapIndex-1);
				break;
			case GameMode.CompetitiveMode:
				break;
			}
			Debug.Log("modelevelmodelevelmodelevelmodelevelmodelevel:"+currentMaxChoiseLevel);
			// Levels at or below the mode getter's value get a green background and 0 to 3 stars
			// from getStars. Any other star count leaves the stars as they were.
			if(currentMaxChoiseLevel >= levelIndex){
				Color color = new Color();
				color.a = 0.858823538f;
				color.r = 0.219607845f;
				color.g = 1f;
				color.b = 0.219607845f;
				background.color = color;
				
				switch(GameR.modeManager.getStars(GameR.modeManager.curMode,GameR.mapManager.curMapIndex-1,levelIndex)){
					case 0:
						stars1.gameObject.SetActive(false);
						stars2.gameObject.SetActive(false);
						stars3.gameObject.SetActive(false);
						break;
					case 1:
						stars1.gameObject.SetActive(true);
						stars2.gameObject.SetActive(false);
						stars3.gameObject.SetActive(false);
						break;
					case 2:
						stars1.gameObject.SetActive(true);
						stars2.gameObject.SetActive(true);
						stars3.gameObject.SetActive(false);
						break;
					case 3:
						stars1.gameObject.SetActive(true);
						stars2.gameObject.SetActive(true);
						stars3.gameObject.SetActive(true);
						break;
				}
			}else{
				// Levels above the limit get a gray background and no stars.
				Color color = new Color();
				color.a = 0.858823538f;
				color.r = 0.219607845f;
				color.g = 0.219607845f;
				color.b = 0.219607845f;
				background.color = color;
				stars1.gameObject.SetActive(false);
				stars2.gameObject.SetActive(false);
				stars3.gameObject.SetActive(false);
				Debug.Log("LevelLock");
			}
			// On a fresh view, the selection becomes the limit level and is pushed to the mode
			// manager; otherwise it is read back from the manager. Every slot gets the same value.
			if(bSelectedLevel == false){
					curSelectLevel = currentMaxChoiseLevel;
					GameMode cgm1 = GameR.modeManager.curMode;
					switch(cgm1){
					case GameMode.BreakBomb:
						BreakBombModeManager.curSelectLevel = curSelectLevel;
						break;
					case GameMode.HostageRescue:
						HostageRescueModeManager.curSelectLevel = curSelectLevel;
						break;
					case GameMode.CompetitiveMode:
						break;
					}
			}else{
				GameMode cgm1 = GameR.modeManager.curMode;
				switch(cgm1){
				case GameMode.BreakBomb:
					curSelectLevel = BreakBombModeManager.curSelectLevel;
					break;
				case GameMode.HostageRescue:
					curSelectLevel = HostageRescueModeManager.curSelectLevel;
					break;
				case GameMode.CompetitiveMode:
					break;
				}
			}
			Debug.Log("curSelectLevelcurSelectLevelcurSelectLevelcurSelectLevel:"+curSelectLevel);
			// The selected level's orange background overrides the green set above.
			if(curSelectLevel == levelIndex){
				Color color = new Color(); 
				color.a = 0.858823538f;
				color.r = 1f;
				color.g = 0.7490196f;
				color.b = 0f;
				background.color = color;
			}
		}
	}


	public void ShowSetting(){
		GameR.gameState = GameState.SETTING;
		storeFps1.SetActive(true);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);

		// The slider is the inverse of value = (slider+0.1)*2, so slider 0..1 covers 0.2..2.2.
		// For example, a stored value of 1.0 puts the slider at 0.4.
		sensitivity.value = GameR.sensitivityValue * 0.5f - 0.1f;
		sensitivityValue.text="Adjust Sensitivity:"+GameR.sensitivityValue;
		defense.text = "Defense:"+PlayerRManager.player.defense;

		smoothSpeedSlider.value = GameR.smoothSpeed * 0.5f - 0.1f;
		smoothSpeedLabel.text = "Smooth Speed:" + GameR.smoothSpeed;

		setFps1.SetActive(true);
		ShowSelectedTab(4);
	}

	public void SensitivityChange() 
	{
		// Slider callback applying the forward mapping, so a slider at 0.65 stores 1.5. Here the
		// label shows two decimals.
		GameR.sensitivityValue = (sensitivity.value + 0.1f) * 2;
		sensitivityValue.text = "Adjust Sensitivity:" + GameR.sensitivityValue.ToString("0.00");	
		
	}
	public void SmoothSpeedChange() 
	{   
		GameR.smoothSpeed = (smoothSpeedSlider.value + 0.1f) * 2;
		smoothSpeedLabel.text = "Smooth Speed:" + GameR.smoothSpeed.ToString("0.00");
	}
	
	private void HideAll(){
		storeFps1.SetActive(false);
		wpFps1.SetActive(false);
		shopFps1.SetActive(false);
		setFps1.SetActive(false);
		mapFps1.SetActive(false);
		rankFps1.SetActive(false);
	}

	public static string LScene = "map";
	
	
	IEnumerator loadScene() 
	{       
		
		
		// Scene names follow the map number: curMapIndex 3 loads "map3".
		LScene = "map"+GameR.mapManager.curMapIndex;
		Debug.Log(LScene);
		
		
		GameR.async = Application.LoadLevelAsync(LScene);
		// Unity holds the load at 0.9 progress until this flag turns true, which CompleteSlider
		// does.
		GameR.async.allowSceneActivation = false;
		yield return GameR.async;
		
		
	}


	public void ShowAiAndECount(){
		eCount.text = string.Empty+GangsterQModeManager.eCount;
		// ai is shown on the slider divided by 100, so 55 puts it at 0.55.
		eAiSlider.value = GangsterQModeManager.ai/100f;
	}
	
	public void AiSliderChange() 
	{   
		// Truncates: a slider at 0.557 stores 55.
		GangsterQModeManager.ai = (int)(eAiSlider.value * 100);
	}

	public UISlider slider;
	void OnGUI(){
		if(GameR.gameState == GameState.PROGRESS){
			// Runs only in PROGRESS, which ShowProgressUI sets after the load has started.
			slider.value = GameR.async.progress;
			// With activation held, progress stops at 0.9, so this test ends the wait. OnGUI may
			// run several times a frame and queue CompleteSlider repeatedly, and each call sets
			// the same flag.
			if(GameR.async.progress >= 0.9f || GameR.async.isDone){
				Invoke("CompleteSlider", 0.1f);
				slider.value = 1f;
			}
		}
	}
	
	public void CompleteSlider(){
		GameR.async.allowSceneActivation = true;
	}
	
	public void ShowProgressUI(){
		// Passes the current sensitivity and smooth speed through GameR's setters before entering
		// PROGRESS, which blocks OnClick.
		GameR.SetSensitivityValue(GameR.sensitivityValue);
		GameR.SetSmoothSpeed(GameR.smoothSpeed);
		GameR.SetGameState(GameState.PROGRESS);
		slider.gameObject.SetActive(true);
	}
}
