// Scene 0 of `-- fps1`: the MenuFps1/StoreFps1 UI with NGUI buttons (UIButton -> EventDelegate of
// the panel's OnClick), built in code with the named children the scripts Find. Marks that the
// scripts switch on and off ("Selected", "lock", "Stars<n>") are labels, so `show` lists them.
using System.Xml;
using UnityEngine;

public static class Fps1Scene
{
	public static void Build()
	{
		Common.Build();
		GameObject ui = Wire.Obj("UI Root");
		ui.AddComponent<PanelAll>();
		ShowMessage msg = Wire.Add<ShowMessage>(ui, "ShowMessage");
		msg.label = Wire.Label(msg.gameObject, "Msg");

		MenuFps1 menu = Wire.Add<MenuFps1>(ui, "MenuFps1");
		menu.menuFps1 = Wire.Child(menu.gameObject, "Menu");
		foreach (string b in new[] { "PlayBtn", "ShopBtn", "SettingBtn", "MoreBtn", "ExitBtn", "ShareBtn", "RateBtn" })
		{
			// The shown text is the button name with every "Btn" removed, so "PlayBtn" shows
			// "Play" and "ShareBtn" shows "Share". The label is always named "Label" and sits on
			// the object that Wire.Button returned.
			Wire.Label(Wire.Button(menu.menuFps1, b, menu), "Label", b.Replace("Btn", string.Empty));
		}

		BuildStore(ui);

		LevelInfoFps1 li = Wire.Add<LevelInfoFps1>(ui, "LevelInfoFps1");
		li.levelInfo = Wire.Child(li.gameObject, "LevelInfo");
		li.task = Wire.Label(li.levelInfo, "Task");
		li.task2 = Wire.Label(li.levelInfo, "Task2");
		li.slider = Wire.Add<UISlider>(li.levelInfo, "Progress");
		Wire.Label(li.slider.gameObject, "Label", "Loading...");
		Wire.Button(li.levelInfo, "PlayBtn", li);
		Wire.Button(li.levelInfo, "CloseBtn", li);

		ExitFps1 exit = Wire.Add<ExitFps1>(ui, "ExitFps1");
		// Only the Exit and PlayRate roots go through Wire.Hide. The Menu, LevelInfo and Store
		// roots are left as Wire.Child made them.
		exit.exitFps1 = Wire.Hide(Wire.Child(exit.gameObject, "Exit"));
		Wire.Label(exit.exitFps1, "Label", "Exit the game?");
		foreach (string b in new[] { "Exit", "Rate", "Close" }) Wire.Button(exit.exitFps1, b, exit);

		PlayRateFps1 rate = Wire.Add<PlayRateFps1>(ui, "PlayRateFps1");
		rate.playRateFps1 = Wire.Hide(Wire.Child(rate.gameObject, "PlayRate"));
		Wire.Label(rate.playRateFps1, "Label", "Rate us 5 stars!");
		// Both buttons hand Wire.Btn the same handler name, PlayRateBtnResponse. Every other
		// button here goes through Wire.Button with only the panel script.
		Wire.Btn(rate.playRateFps1, "Rate", rate, "PlayRateBtnResponse");
		Wire.Btn(rate.playRateFps1, "Close", rate, "PlayRateBtnResponse");
	}

	static void BuildStore(GameObject ui)
	{
		StoreFps1 s = Wire.Add<StoreFps1>(ui, "StoreFps1");
		GameObject st = Wire.Child(s.gameObject, "Store");
		s.storeFps1 = st;
		s.coins = Wire.Label(st, "Coins");
		foreach (string b in new[] { "ExitBtn", "CoinsBtn", "FreeCoinsBtn", "WVFreeCoinsBtn", "ACBtn", "DHModeBtn" }) Wire.Button(st, b, s);
		// Tabs in selectedTab order: maps 0, weapons 1, shop 2, rank 3, settings 4.
		string[] tabs = { "LevelBtn", "weaponBtn", "ShopBtn", "rankBtn", "SettingBtn" };
		// The loop bound and the array length are both 5 and must match the tabs array. Each entry
		// is the tab's "Selected" label transform, not the tab button itself.
		s.selectedTab = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			GameObject tab = Wire.Button(st, "Tabs/" + tabs[i], s);
			s.selectedTab[i] = Wire.Label(tab, "Selected", "[selected]").transform;
		}

		// Weapons: the shown weapon (its sprite from an atlas of every weapon sprite) and the list.
		GameObject wp = s.wpFps1 = Wire.Child(st, "Weapons");
		s.wpName = Wire.Label(wp, "Name");
		// The shown sprite starts as "1AK47" at 256 by 96. The atlas it reads from is filled with
		// one entry per weapon in the loop below.
		s.weapon = Wire.Sprite(wp, "Weapon", "1AK47");
		s.weapon.width = 256;
		s.weapon.height = 96;
		s.weapon.atlas = Wire.Add<UIAtlas>(wp, "Atlas");
		s.power = Wire.Label(wp, "Power");
		s.frate = Wire.Label(wp, "FireRate");
		s.clips = Wire.Label(wp, "Clips");
		s.price = Wire.Label(wp, "Price");
		s.buyBtn = Wire.Button(wp, "BuyBtn", s);
		s.buyClipBtn = Wire.Button(wp, "BuyClipBtn", s);
		s.clipPrice = Wire.Label(s.buyClipBtn, "ClipPrice");
		s.equipBtn = Wire.Button(wp, "EquipBtn", s);
		s.equip = Wire.Child(wp, "Equiped");
		Wire.Label(s.equip, "Label", GameStringR.equiped);
		XmlDocument xd = new XmlDocument();
		xd.LoadXml(((TextAsset)Resources.Load("Weapons", typeof(TextAsset))).text);
		// The path takes the spriteName of every child of the root weapons element, whatever that
		// child is called, in document order. wpList gets one slot per match, so list row i and
		// atlas entry i come from the same node.
		XmlNodeList list = xd.SelectNodes("weapons/*/spriteName");
		s.wpList = new Transform[list.Count];
		for (int i = 0; i < list.Count; i++)
		{
			// Blank art of varied sizes, so the sprite scaling is visible in the numbers.
			s.weapon.atlas.spriteList.Add(new UISpriteData { name = list[i].InnerText, width = 128 + 16 * i, height = 48 + 4 * (i % 5) });
			// Row names count from 1, so wpList[0] is "List/WeaponW1". The row's sprite uses the
			// same spriteName text as its atlas entry.
			GameObject item = Wire.Button(wp, "List/WeaponW" + (i + 1), s);
			Wire.Label(item, "Name");
			Wire.Label(item, "Price/Price");
			Wire.Sprite(item, "Sprite", list[i].InnerText);
			Wire.Label(item, "lock", "[lock]");
			s.wpList[i] = item.transform;
		}

		GameObject shop = s.shopFps1 = Wire.Child(st, "Shop");
		Wire.Label(shop, "Label", "Coin packs");

		GameObject set = s.setFps1 = Wire.Child(st, "Setting");
		s.sensitivity = Wire.Slider(set, "Sensitivity", s, "SensitivityChange");
		s.sensitivityValue = Wire.Label(set, "Sensitivity/Label");
		s.smoothSpeedSlider = Wire.Slider(set, "SmoothSpeed", s, "SmoothSpeedChange");
		s.smoothSpeedLabel = Wire.Label(set, "SmoothSpeed/Label");
		s.defense = Wire.Label(set, "Defense");
		// Input starts with the text "10", while the other settings labels are given no starting
		// text.
		s.input = Wire.Label(set, "Input", "10");
		Wire.Button(set, "Upgrade", s);

		// Maps: mode buttons, mission0<n> (with its "Selected" mark = maps[n-1] and "lock COIN"),
		// Map<n>/Map1Mode1..3, the level page, paging, and the competitive settings.
		GameObject maps = s.mapFps1 = Wire.Child(st, "Maps");
		string[] modes = { "01CompetitiveBtn", "02BreakBombBtn", "03RescueHostageBtn" };
		s.modes = new Transform[3];
		s.selectModes = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject m = Wire.Button(maps, modes[i], s);
			s.modes[i] = m.transform;
			// The mode "Selected" marks start hidden, unlike the tab and mission "Selected" marks,
			// which are left as made.
			s.selectModes[i] = Wire.Hide(Wire.Label(m, "Selected", "[selected]").gameObject).transform;
		}
		s.modeDesc = Wire.Label(maps, "ModeDesc");
		s.maps = new Transform[5];
		for (int i = 0; i < 5; i++)
		{
			// Mission names run from "mission01" to "mission05". The "0" is fixed text, so a tenth
			// mission would come out as "mission010".
			GameObject mission = Wire.Button(maps, "mission0" + (i + 1), s);
			s.maps[i] = Wire.Label(mission, "Selected", "[selected]").transform;
			Wire.Label(mission, "lock COIN/Result");
			// The three mode buttons per mission are children of the Maps root, not of the
			// mission. The inner name stays "Map1Mode" for every map, so i=2 and k=2 give
			// "Map3/Map1Mode2".
			for (int k = 1; k <= 3; k++) Wire.Button(maps, "Map" + (i + 1) + "/Map1Mode" + k, s);
		}
		GameObject level = Wire.Child(maps, "Level");
		s.level = level.transform;
		for (int i = 1; i <= 9; i++)
		{
			GameObject l = Wire.Button(level, "Level" + i, s);
			Wire.Label(l, "Num1");
			Wire.Sprite(l, "Background");
			// Each of the nine level buttons gets three star labels, "Stars1" to "Stars3", all
			// hidden at build.
			for (int k = 1; k <= 3; k++) Wire.Hide(Wire.Label(l, "Stars" + k, "*").gameObject);
		}
		GameObject lr = Wire.Child(maps, "LR");
		s.lr = lr.transform;
		Wire.Button(lr, "PreBtn", s);
		Wire.Button(lr, "NextBtn", s);
		GameObject ai = Wire.Child(maps, "GangsterAndAiSet");
		s.gangsterAndAiSet = ai.transform;
		Wire.Button(ai, "Add", s);
		Wire.Button(ai, "Reduce", s);
		s.eCount = Wire.Label(ai, "ECount");
		s.eAiSlider = Wire.Slider(ai, "AiSlider", s, "AiSliderChange");
		// The AI slider starts at its midpoint, 0.5. The sensitivity and smooth-speed sliders get
		// no start value here.
		s.eAiSlider.value = 0.5f;
		Wire.Button(maps, "PlayBtn", s);

		// Ranking: per map its bomb and hostage levels and competitive wins.
		GameObject rank = s.rankFps1 = Wire.Child(st, "Rank");
		// The ranking arrays hold four maps, Map1 to Map4, while the Maps page above builds five
		// missions.
		s.levelModes = new UILabel[4];
		s.hostageModes = new UILabel[4];
		s.customModes = new UILabel[4];
		for (int i = 0; i < 4; i++)
		{
			s.levelModes[i] = Wire.Label(rank, "Map" + (i + 1) + "/Bomb");
			s.hostageModes[i] = Wire.Label(rank, "Map" + (i + 1) + "/Hostage");
			s.customModes[i] = Wire.Label(rank, "Map" + (i + 1) + "/Wins");
		}

		// This Progress slider hangs off the StoreFps1 object itself, outside the Store root, and
		// is hidden at build. The LevelInfo Progress slider is left as made.
		s.slider = Wire.Add<UISlider>(s.gameObject, "Progress");
		Wire.Label(s.slider.gameObject, "Label", "Loading...");
		Wire.Hide(s.slider.gameObject);
	}
}
