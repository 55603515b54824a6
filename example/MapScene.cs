// The map scenes "map1".."map5", built in code as the Unity scenes hold them: the player with the
// FPS camera and its weapons, the spawn points the scripts look up by tag and path, the HUD and
// its panels, the spawners with the gangster prefabs, plus the traffic crossing, effects and sounds.
// Fields the inspector would fill are wired with plain objects (blank art).
using UnityEngine;
using UnityEngine.AI;

public static class MapScene
{
	/// <summary>The weapons' legacy animation clips (WeaponAnimR) and their lengths in seconds.</summary>
	static readonly string[] weaponClips = { "idle", "reload", "draw", "shoot1", "shootfast", "pullpin", "throw", "deploy" };
	static readonly float[] weaponClipLengths = { 1f, 1f, 0.5f, 0.5f, 0.3f, 0.6f, 0.5f, 0.5f };

	/// <summary>The clips GangsterS plays through playAnimByName.</summary>
	static readonly string[] gangsterSClips = {
		"walk_free", "idle_stand_free1", "idle_stand_free2", "walk_free_AK47", "run_AK47", "run_ShotGun",
		"idle_crouch_AK47", "idle_stand_AK47", "hide_stand_idle_AK47", "idle_crouch_ShotGun", "idle_stand_ShotGun",
		"hide_stand_idle_ShotGun", "hide_stand_walk_ShotGun", "hide_stand_walk_AK47",
		"walk_shootfront_AK47", "run_shootfront_AK47", "stand_shootfront_AK47", "crouch_shootfront_AK47",
		"walk_shootfront_ShotGun", "run_shootfront_ShotGun", "stand_shootfront_ShotGun", "crouch_shootfront_ShotGun",
		"walk_shootup_Ak47", "run_shootup_AK47", "stand_shootup_AK47", "crouch_shootup_Ak47",
		"walk_shootup_ShotGun", "run_shootup_ShotGun", "stand_stootup_ShotGun", "crouch_shootup_ShotGun",
		"run_reload_AK47", "stand_reload_AK47", "crouch_reload_AK47", "run_reload_ShotGun", "stand_reload_ShotGun",
		"crouch_reload_ShotGun", "die_crouch_AK47", "die_crouch_ShotGun", "die_frontdown", "die_backdown",
		"die_leftdown", "die_rightdown" };

	/// <summary>The clips GangsterNew plays through playAnimByName.</summary>
	static readonly string[] gangsterNewClips = {
		"Rifle_CrouchLoop", "Rifle_Death_3", "Rifle_Death_L", "Rifle_Death_R", "Rifle_Idle", "Rifle_Reload_2",
		"Rifle_RunBwdLoop", "Rifle_RunFwdLoop", "Rifle_ShootBurst", "Rifle_ShootBurstLong", "Rifle_StrafeLeftLoop",
		"Rifle_StrafeRightLoop", "Rifle_StrafeRunLeftLoop", "Rifle_StrafeRunRightLoop", "Rifle_WalkBwdLoop",
		"Rifle_WalkFwdLoop" };

	/// <summary>
	/// Layout (metres): the player's spawns PlayerPos k stand on z = -30, 30 m apart; the gangsters'
	/// point group Pos k is 30 m ahead of PlayerPos k, all its points in one row (z = 0): the hide
	/// points 3 m apart at the row's left end, each with a 3 m wall (Cover i) 2.5 m in front of it,
	/// the walls side by side between them and the spawns; the free points to their right. A gangster
	/// walks along the row, so neither it nor its gun's ShootPos (0.3 m to its right, beside its body,
	/// not ahead of it) ever stands in a wall. The gun is on the gangster's right (the spawns' left),
	/// so one leaving cover past the walls' right end shows its body before its gun sees the player.
	/// The traffic crossing is far off the line of fire.
	/// </summary>
	public static void Build(int n)
	{
		// GameR builds the managers when the map scene is the first one loaded; later they are kept.
		Wire.Obj("GameR").AddComponent<GameR>();
		GameObject games = Wire.Obj("Games", "Games");

		int posCount = GameR.mapManager != null ? GameR.mapManager.GetMapByIndex(n - 1).playerPosCount : 10;
		GameObject playerPositions = Wire.Obj("PlayerPosition", "PlayerPosition");
		GameObject points = Wire.Obj("GenerateGangstersPoints", "GenerateGangstersPoints");
		for (int k = 0; k < posCount; k++)
		{
			float x = k * 30f;
			Wire.Child(playerPositions, "Map" + n + "/PlayerPos" + k).transform.position = new Vector3(x, 0, -30);
			GameObject pos = Wire.Child(points, "Map" + n + "/Pos" + k);
			GameObject free = Wire.Child(pos, "FreePoint");
			free.transform.position = new Vector3(x, 0, 0);
			for (int i = 0; i < 4; i++)
			{
				Wire.Child(free, "Point" + i).transform.position = new Vector3(x + 3 * (i == 0 ? -1 : i), 0, 0);
			}
			GameObject hide = Wire.Child(pos, "HidePoint");
			hide.transform.position = new Vector3(x - 9, 0, 0);
			for (int i = 0; i < 3; i++)
			{
				Vector3 at = new Vector3(x - 12 + 3 * i, 0, 0);
				Wire.Child(hide, "Hide" + i).transform.position = at;
				BoxCollider cover = Wire.Child(pos, "Cover" + i).AddComponent<BoxCollider>();
				cover.transform.position = at + new Vector3(0, 1, -2.5f);
				cover.size = new Vector3(3, 2, 1);
			}
		}

		BuildPlayer();
		BuildHud();

		GameObject play = Wire.Obj("GamePlayR");
		GameResR res = play.AddComponent<GameResR>();
		play.AddComponent<GameSoundResPlayR>();
		play.AddComponent<GamePlayR>();
		GameObject line = new GameObject("LineEf");
		line.tag = "EF";
		line.AddComponent<Move>();
		res.lineEf = Host.Prefab(line).transform;
		GameObject egg = new GameObject("Decoy");
		egg.tag = "Egg";
		egg.AddComponent<Rigidbody>();
		egg.AddComponent<Egg>();
		res.egg = Host.Prefab(egg);

		GameObject spawners = Wire.Obj("Spawners");
		GangsterManagerS gm = spawners.AddComponent<GangsterManagerS>();
		gm.gangsterPrefabs = new GameObject[] { Host.Prefab(Gangster("GangsterS", true)), Host.Prefab(Gangster("GangsterNew", false)) };
		spawners.AddComponent<GangsterQModeManager>();
		spawners.AddComponent<HostageRescueModeManager>();
		spawners.AddComponent<BreakBombModeManager>();
		spawners.AddComponent<ZombieQModeManager>();
		spawners.AddComponent<EliteQModeManager>();

		MapExtras.Sounds(games, true);
		GameObject traffic = Wire.Obj("Crossing");
		traffic.transform.position = new Vector3(200, 0, 200);
		MapExtras.Traffic(traffic.transform);
		MapExtras.Effects();
	}

	/// <summary>
	/// Player (tag Player) > FPSCamera > MainCamera (CameraKick) > Weapons (PlayerWeapons), and the
	/// TowardTo mark the gangsters aim at. weaponOrder[gun + 1] is gun's weapon object; slot 9
	/// (ITEMG) is the grenade, gun 8. Only the current gun's object starts active.
	/// </summary>
	static void BuildPlayer()
	{
		GameObject player = Wire.Obj("Player", "Player");
		player.AddComponent<CharacterController>();
		player.AddComponent<PlayerDamage>();
		Wire.Child(player, "TowardTo").tag = "TowardTo";
		Wire.Child(player, "TowardTo").transform.localPosition = new Vector3(0, 1.5f, 0);
		GameObject fps = Wire.Child(player, "FPSCamera");
		fps.tag = "FPSCamera";
		fps.transform.localPosition = new Vector3(0, 1.6f, 0);
		GameObject cam = Wire.Child(fps, "MainCamera");
		cam.transform.localPosition = Vector3.zero;
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		CameraKick kick = cam.AddComponent<CameraKick>();
		GameObject holder = Wire.Child(cam, "Weapons");
		kick.weaponObj = holder;
		PlayerWeapons pw = holder.AddComponent<PlayerWeapons>();

		int count = 20;
		// The gun the round will start with: the sub gun in knife mode (ModeManagerR), else the
		// current gun if it is the main or sub gun, else the main gun (EquipeCurSelectedGun).
		PlayerR p = PlayerRManager.player;
		bool knife = GameR.modeManager != null && GameR.modeManager.curMode == GameMode.KnifeMode;
		int current = p == null ? 1 : knife || p.curSelectedGun == p.curSelectedSubGun ? p.curSelectedSubGun : p.curSelectedMainGun;
		pw.weaponOrder = new GameObject[count + 1];
		for (int gun = 0; gun < count; gun++)
		{
			GameObject w = Wire.Child(holder, "Weapon" + gun);
			WeaponBehavior wb = w.AddComponent<WeaponBehavior>();
			wb.weaponMesh = Wire.Child(w, "Mesh");
			Animation anim = w.AddComponent<Animation>();
			for (int i = 0; i < weaponClips.Length; i++)
			{
				// shoot1 lasts FRATES / 0.22, so that WeaponAnimR.draw's shooting interval is the gun's FRATES.
				float length = weaponClips[i] == "shoot1" && GameR.weaponManager != null ? GameR.weaponManager.GetWeapon(gun).FRATES / 0.22f : weaponClipLengths[i];
				anim.AddClip(AnimationClip.Make(weaponClips[i], length), weaponClips[i]);
			}
			w.AddComponent<WeaponAnimR>();
			pw.weaponOrder[gun + 1] = w;
			w.SetActive(gun == current);
		}
	}

	/// <summary>A gangster prefab: GangsterS or GangsterNew with its guns, muzzles and clips.</summary>
	static GameObject Gangster(string name, bool kindS)
	{
		GameObject g = new GameObject(name);
		g.tag = "Gangsters";
		g.AddComponent<CharacterController>();
		g.AddComponent<NavMeshAgent>();
		Animation anim = g.AddComponent<Animation>();
		foreach (string clip in kindS ? gangsterSClips : gangsterNewClips)
		{
			float length = clip.ToLower().Contains("reload") ? 2f : clip.ToLower().Contains("die") || clip.Contains("Death") ? 1.5f : 1f;
			anim.AddClip(AnimationClip.Make(clip, length), clip);
		}
		MapExtras.Clips(g.AddComponent<GangsterSounds>());
		g.AddComponent<MapExtras.SoundLog>();
		MonoBehaviour ai = kindS ? (MonoBehaviour)g.AddComponent<GangsterS>() : g.AddComponent<GangsterNew>();

		GameObject fire = Child(g, "FireEffect");
		fire.AddComponent<ParticleSystem>();
		GameObject ak = Child(g, "AK47");
		GameObject akPos = Child(ak, "ShootPos");
		akPos.transform.localPosition = new Vector3(0.3f, 1.4f, 0);
		GameObject shotGun = Child(g, "ShotGun");
		GameObject sgPos = Child(shotGun, "ShootPos");
		sgPos.transform.localPosition = new Vector3(0.3f, 1.4f, 0);
		GameObject body = Child(g, "Body");
		body.AddComponent<Renderer>();
		Wire.Set(ai, "fireEffect", fire);
		Wire.Set(ai, "ak47ShootPos", akPos);
		Wire.Set(ai, "shotGunShootPos", sgPos);
		Wire.Set(ai, "ak47Obj", ak);
		Wire.Set(ai, "shotGunObj", shotGun);
		Wire.Set(ai, "bfObj", body);
		Wire.Set(ai, "akMeshFlash", akPos.AddComponent<vp_MuzzleFlash>());
		Wire.Set(ai, "deagleFlash", sgPos.AddComponent<vp_MuzzleFlash>());
		return g;
	}

	/// <summary>A plain child (prefab parts are not in the scene's list of named objects).</summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform, false);
		return go;
	}

	/// <summary>PlayUI with its widgets and buttons, the round's panels and the message toast.</summary>
	static void BuildHud()
	{
		GameObject ui = Wire.Obj("UI Root");

		PlayUI p = Wire.Add<PlayUI>(ui, "PlayUI");
		GameObject hud = Wire.Child(p.gameObject, "Play");
		p.playUI = hud;
		p.sniperShot = Wire.Child(hud, "SniperShot");
		p.cameraFovS = Wire.Slider(p.gameObject, "CameraFov", p, "DoCameraFovS");
		p.cameraFovS.value = 0.5f;
		p.slight = Wire.Child(p.gameObject, "Sight");
		p.snperIcon = Wire.Child(hud, "SniperIcon");
		p.radar = Wire.Child(hud, "Radar");
		p.ydPanel = Wire.Child(hud, "YDPanel");
		Wire.Label(p.ydPanel, "Hint", "Drag to aim, tap Fire to shoot");
		p.bloodSlider = Wire.Add<UISlider>(hud, "Blood");
		p.bloodTweenAlpha = Wire.Add<TweenAlpha>(hud, "Blood/Flash");
		p.coinsCount = Wire.Label(hud, "Coins");
		p.killCount = Wire.Label(hud, "Kills");
		p.curLevel = Wire.Label(hud, "Level/Value");
		p.leftTime = Wire.Label(hud, "Time/Value");
		p.taskname = Wire.Label(hud, "Task/Name");
		p.task = Wire.Label(hud, "TaskCount/Value");
		Wire.Add<FireBtnClick>(hud, "rightbottom/FireBtn");

		string btn = "PlayBtnResponse";
		foreach (string b in new[] { "ReloadBtn", "Sniper", "Pause", "Jump", "Crouch", "SwitchBtn", "RecommandWP", "NewGift", "Zoom" })
		{
			Wire.Btn(hud, "rightbottom/" + b, p, btn);
		}
		GameObject clip = Wire.Btn(hud, "rightbottom/ClipCount", p, btn);
		p.gunClip = Wire.Label(clip, "Count");
		p.clipSS = Wire.Sprite(clip, "Icon");
		GameObject med = Wire.Btn(hud, "rightbottom/MedicalBtn", p, btn);
		p.medicalCount = Wire.Label(med, "Count");
		p.medicalSS = Wire.Sprite(med, "Icon");
		GameObject gen = Wire.Btn(hud, "rightbottom/GenageBtn", p, btn);
		p.gCount = Wire.Label(gen, "Count");
		p.gSS = Wire.Sprite(gen, "Icon");
		p.genageSprite = p.gSS;
		p.gCool = Wire.Sprite(gen, "Cool");
		p.eggBtn = Wire.Btn(hud, "rightbottom/Decoy", p, btn);
		p.eggCount = Wire.Label(p.eggBtn, "Count");
		p.eggSS = Wire.Sprite(p.eggBtn, "Icon");
		p.eggCool = Wire.Sprite(p.eggBtn, "CoolBox/Cool");
		p.tjWpSprite = Wire.Sprite(hud, "rightbottom/RecommandWP/Sprite");
		// The recommended-weapon button holds one hidden sprite per weapon, named after GUNS.
		GameObject wpBtn = Wire.Btn(hud, "rightbottom/WpBtn", p, btn);
		for (int gun = 0; gun < 20; gun++)
		{
			Wire.Hide(Wire.Child(wpBtn, ((GUNS)gun).ToString()));
		}

		ShowMessage msg = Wire.Add<ShowMessage>(ui, "ShowMessage");
		msg.label = Wire.Label(msg.gameObject, "Msg");

		OverUI over = Wire.Add<OverUI>(ui, "OverUI");
		over.overPanel = Wire.Child(over.gameObject, "OverPanel");
		over.result = Wire.Label(over.overPanel, "Result");
		over.coins = Wire.Label(over.overPanel, "Coins");
		Wire.Label(Wire.Btn(over.overPanel, "MenuBtn", over, "ResponseQOverBtn"), "Label", "Menu");

		PauseUI pause = Wire.Add<PauseUI>(ui, "PauseUI");
		pause.pausePanel = Wire.Child(pause.gameObject, "PausePanel");
		Wire.Label(pause.pausePanel, "Title", "Paused");
		Wire.Label(Wire.Btn(pause.pausePanel, "Resume", pause, "PauseBtnResponse"), "Label", "Resume");
		Wire.Label(Wire.Btn(pause.pausePanel, "Exit", pause, "PauseBtnResponse"), "Label", "Exit");

		QDT qdt = Wire.Add<QDT>(ui, "QDT");
		qdt.coinsLabel = Wire.Label(qdt.gameObject, "Coins");
		qdt.enemyBlood = Wire.Add<UISlider>(qdt.gameObject, "EnemyBlood");
		qdt.headShot = Wire.Child(qdt.gameObject, "HeadShot");
		Wire.Label(qdt.headShot, "Label", "HEADSHOT");

		TJWpUI tj = Wire.Add<TJWpUI>(ui, "TJWpUI");
		tj.tjWpPanel = Wire.Child(tj.gameObject, "TJWpPanel");
		tj.wpName = Wire.Label(tj.tjWpPanel, "Name");
		tj.wpPrice = Wire.Label(tj.tjWpPanel, "Price");
		Wire.Btn(tj.tjWpPanel, "Buy", tj, "TJWpBtnResponse");
		Wire.Btn(tj.tjWpPanel, "Close", tj, "TJWpBtnResponse");

		NewPGiftUI gift = Wire.Add<NewPGiftUI>(ui, "NewPGiftUI");
		gift.giftPanel = Wire.Child(gift.gameObject, "GiftPanel");
		Wire.Label(gift.giftPanel, "Label", "New player gift");
		Wire.Btn(gift.giftPanel, "Close", gift, "NewPGiftBtnResponse");

		MenuScene.WpRecommendPanel(ui);
	}
}
