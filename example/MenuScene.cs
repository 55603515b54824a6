// Scene 0 of `-- menu`: the Menu/Store UI, built in code as the Unity scene holds it. Fields the
// inspector would fill are wired with plain objects (blank art), plus the children scripts Find.
using UnityEngine;

public static class MenuScene
{
	public static void Build()
	{
		Common.Build();
		GameObject ui = Wire.Obj("UI Root");
		ui.AddComponent<PanelAll>();

		Wire.Add<UIManager>(ui, "UIManager");
		ShowMessage msg = Wire.Add<ShowMessage>(ui, "ShowMessage");
		msg.label = Wire.Label(msg.gameObject, "Msg");

		// Menu: its buttons slide in and out under menuObj; Menu itself stays active (key A).
		Menu menu = Wire.Add<Menu>(ui, "Menu");
		GameObject menuObj = Wire.Child(menu.gameObject, "MenuObj");
		menu.menuObj = menuObj;
		foreach (string b in new[] { "Play", "Rate", "Share", "Set", "Exit", "More", "Game1", "Game2", "FreeCoins" })
		{
			Wire.Label(Wire.Btn(menuObj, b, menu, "MenuBtnResponse"), "Label", b);
		}
		Wire.Set(menu, "gameObj1", Wire.Child(menuObj, "Game1"));
		Wire.Set(menu, "moreObj", Wire.Child(menuObj, "More"));
		Wire.Set(menu, "freeCoinsObj", Wire.Child(menuObj, "FreeCoins"));
		Wire.Set(menu, "rateObj", Wire.Child(menuObj, "Rate"));
		Wire.Set(menu, "setObj", Wire.Child(menuObj, "Set"));
		Wire.Set(menu, "playObj", Wire.Child(menuObj, "Play"));
		Wire.Set(menu, "shareObj", Wire.Child(menuObj, "Share"));
		Wire.Set(menu, "TopObj", Wire.Child(menuObj, "Top"));

		BuildStore(ui);

		LevelS level = Wire.Add<LevelS>(ui, "LevelS");
		level.levelObj = Wire.Hide(Wire.Child(level.gameObject, "LevelObj"));
		level.mapName = Wire.Label(level.levelObj, "MapName");
		level.levelLabel = Wire.Label(level.levelObj, "Level");
		for (int i = 1; i <= 9; i++) Wire.Btn(level.levelObj, "Level" + i, level, "LevelBtnResponse");
		Wire.Btn(level.levelObj, "Back", level, "LevelBtnResponse");

		Loading loading = Wire.Add<Loading>(ui, "Loading");
		loading.loadingObj = Wire.Hide(Wire.Child(loading.gameObject, "LoadingObj"));
		Wire.Label(loading.loadingObj, "Label", "Loading...");

		Exit exit = Wire.Add<Exit>(ui, "Exit");
		exit.exitObj = Wire.Hide(Wire.Child(exit.gameObject, "ExitObj"));
		Wire.Label(exit.exitObj, "Label", "Exit the game?");

		WpRecommendPanel(ui);
	}

	/// <summary>The weapon offer, in scene 0 and in the map scenes.</summary>
	public static void WpRecommendPanel(GameObject ui)
	{
		WpRecommend wr = Wire.Add<WpRecommend>(ui, "WpRecommend");
		wr.wpRecommendObj = Wire.Hide(Wire.Child(wr.gameObject, "WpRecommendObj"));
		wr.wpName = Wire.Label(wr.wpRecommendObj, "Name");
		wr.wpPrice = Wire.Label(wr.wpRecommendObj, "Price");
		wr.wpSprite = Wire.Sprite(wr.wpRecommendObj, "Sprite");
		Wire.Btn(wr.wpRecommendObj, "Buy", wr, "WpRecommendBtnResponse");
		Wire.Btn(wr.wpRecommendObj, "Close", wr, "WpRecommendBtnResponse");
	}

	static void BuildStore(GameObject ui)
	{
		Store s = Wire.Add<Store>(ui, "Store");
		GameObject so = Wire.Hide(Wire.Child(s.gameObject, "StoreObj"));
		s.storeObj = so;
		s.labelName = Wire.Label(so, "Title");
		s.coins = Wire.Label(so, "Coins");
		s.medical = Wire.Label(so, "Medical");
		foreach (string b in new[] { "FreeCoins", "TabMap", "Weapon", "Shop", "Defense", "btnWp", "Set", "Play", "Back", "Rate", "Task", "ACHV", "Game1" })
		{
			Wire.Btn(so, b, s, "StoreBtnResponse");
		}
		// The map-loading panel sits outside storeObj.
		s.loading = Wire.Hide(Wire.Child(s.gameObject, "Loading"));
		Wire.Label(s.loading, "Label", "Loading...");

		// Map tab: best level per map, Map<n> opens the level select, Rank<n> the leaderboard.
		s.map = Wire.Hide(Wire.Child(so, "MapTab"));
		s.rankScores = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject m = Wire.Btn(s.map, "Map" + (i + 1), s, "MapBtnResponse");
			s.rankScores[i] = Wire.Label(m, "Best");
			Wire.Btn(s.map, "Rank" + (i + 1), s, "MapBtnResponse");
		}

		// Weapon tab: one slot LW<n> per weapon, the shown weapon's stats and its buttons.
		s.weapon = Wire.Hide(Wire.Child(so, "WeaponTab"));
		s.wps = new Transform[20];
		for (int i = 0; i < 20; i++)
		{
			GameObject lw = Wire.Btn(s.weapon, "List/LW" + (i + 1), s, "WeaponBtnResponse");
			Wire.Label(lw, "Label");
			s.wps[i] = lw.transform;
		}
		s.selectWpBg = Wire.Child(s.weapon, "SelectBg").transform;
		s.selectedWp = Wire.Sprite(s.weapon, "Selected");
		s.wpName = Wire.Label(s.weapon, "Name");
		s.force = Wire.Label(s.weapon, "Force");
		s.frate = Wire.Label(s.weapon, "FireRate");
		s.reload = Wire.Label(s.weapon, "Reload");
		s.clips = Wire.Label(s.weapon, "Clips");
		s.capacity = Wire.Label(s.weapon, "Capacity");
		// The price and UnlockButton share a parent that hides once the weapon is owned.
		s.wpPrice = Wire.Label(s.weapon, "PriceBox/Price");
		Wire.Label(Wire.Btn(s.weapon, "PriceBox/UnlockButton", s, "WeaponBtnResponse"), "Label", GameStringR.unlock);
		s.equipBtn = Wire.Btn(s.weapon, "EquipButton", s, "WeaponBtnResponse");
		Wire.Label(s.equipBtn, "Label", GameStringR.equip);
		s.equip = Wire.Child(s.weapon, "Equiped");
		Wire.Label(s.equip, "Label", GameStringR.equiped);
		s.buyClips = Wire.Btn(s.weapon, "BuyClipsButton", s, "WeaponBtnResponse");
		s.clipPrice = Wire.Label(s.buyClips, "ClipPrice");

		s.shop = Wire.Hide(Wire.Child(so, "ShopTab"));
		Wire.Label(Wire.Btn(s.shop, "CoinsButton", s, "ShopBtnResponse"), "Label", "Free 2000 coins");
		Wire.Label(Wire.Btn(s.shop, "WatchAdButton", s, "ShopBtnResponse"), "Label", "Watch an ad");

		s.defense = Wire.Hide(Wire.Child(so, "DefenseTab"));
		s.medicalCount = Wire.Label(s.defense, "Count", "1");
		s.medicalPrice = Wire.Label(s.defense, "Price");
		s.defensePoint = Wire.Label(s.defense, "Point");
		s.updateToNeed = Wire.Label(s.defense, "UpgradeNeed");
		foreach (string b in new[] { "Add", "Reduce", "BuyM", "Upgrade" }) Wire.Btn(s.defense, b, s, "DefenseBtnResponse");

		s.set = Wire.Hide(Wire.Child(so, "SetTab"));
		s.sensitivity = Wire.Slider(s.set, "Sensitivity", s, "OnSSliderChange");
		s.sensitivityV = Wire.Label(s.set, "Sensitivity/Value");
		s.smoothSpeedSlider = Wire.Slider(s.set, "SmoothSpeed", s, "OnSSliderChange2");
		s.smoothSpeedLabel = Wire.Label(s.set, "SmoothSpeed/Value");
	}
}

/// <summary>The objects both scene-0 variants hold: GameR, the "Games" sound object, the ads glue and its test buttons.</summary>
public static class Common
{
	public static void Build()
	{
		GameObject gr = Wire.Obj("GameR");
		gr.AddComponent<GameR>();
		gr.AddComponent<Purchase>();
		GameObject games = Wire.Obj("Games", "Games");
		MapExtras.Sounds(games, false);
		Wire.Obj("Ads").AddComponent<Ads>();
		AdsTest at = Wire.Obj("AdsTest").AddComponent<AdsTest>();
		Wire.Button(at.gameObject, "FullAds", at, "FullAdsBtn");
		Wire.Button(at.gameObject, "RewardAds", at, "RewardAdsBtn");
	}
}
