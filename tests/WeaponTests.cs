/*
 * Drives sniper rounds through Sim commands and checks how weapons and the HUD respond. It covers
 * held fire at the gun's rate, reload from a clip, the reload button's rule, firing with no ammo,
 * buying clips, and switching between main gun, sub gun and grenade. It also covers the zoom field
 * of view, the gun 6 shell reload, and the grenade's animation sequence and purchase. Weapon
 * fetches a gun's object from the camera's weapon holder, and Ready starts a sniper round and
 * waits for the first gun to be drawn.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Firing and reloading, weapon switching, the sniper scope and the weapons' animations in a map
/// scene (PlayUI, WeaponBehavior, WeaponAnimR).
/// </summary>
public class WeaponTests
{
	static GameObject Weapon(int gun)
	{
		// The weaponOrder index is one past the gun number, so gun 1 is entry 2.
		return Camera.main.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>().weaponOrder[gun + 1];
	}

	/// <summary>A sniper round whose first gun has been drawn and loaded.</summary>
	static WeaponR Ready()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		Sim.Exec("wait 1");
		return GameR.weaponManager.GetWeapon(1);
	}

	[Fact]
	public void HeldFireShootsAtTheGunsRateAndAnEmptyMagazineReloadsFromAClip()
	{
		WeaponR sniper = Ready();
		Assert.Equal(5, sniper.getBullets());
		int clips = sniper.getClips();
		// Leaving two rounds means the second held shot empties the magazine and forces a reload.
		sniper.setBullets(2, false);

		Sim.Exec("press");
		// Pressing fires at once, taking the magazine from 2 to 1.
		Assert.Equal(1, sniper.getBullets());
		Assert.True(Weapon(1).GetComponent<Animation>().IsPlaying("shoot1"));
		// One shot each 1.2 s, the sniper's FRATES.
		Sim.Exec("wait 0.5");
		Assert.Equal(1, sniper.getBullets());
		Sim.Exec("wait 0.8");
		Sim.Exec("release");
		// By 1.3 s the second shot has fired, and the empty magazine has refilled to 5 from one
		// clip.
		Assert.Equal(5, sniper.getBullets());
		Assert.Equal(clips - 1, sniper.getClips());
		Assert.True(Weapon(1).GetComponent<Animation>().IsPlaying("reload"));
		// The HUD shows bullets, a slash, then the remaining clips.
		Assert.Equal("5/" + (clips - 1), PlayUI.playUIScript.gunClip.text);
	}

	[Fact]
	public void ReloadBtnRefillsOnlyAPartUsedMagazineAndNoAmmoFiresNothing()
	{
		WeaponR sniper = Ready();
		int clips = sniper.getClips();
		Sim.Exec("click PlayUI.PlayBtnResponse ReloadBtn");
		// With a full magazine the reload button uses no clip and sets no reload.
		Assert.Equal(clips, sniper.getClips());
		Assert.False(PlayUI.playUIScript.bReload);

		Sim.Exec("hit 1");
		Assert.Equal(4, sniper.getBullets());
		Sim.Exec("click PlayUI.PlayBtnResponse ReloadBtn");
		Assert.Equal(5, sniper.getBullets());
		Assert.Equal(clips - 1, sniper.getClips());

		// The wait covers the 1.2 s fire interval before the next hit.
		Sim.Exec("wait 1.2");
		sniper.setBullets(0, false);
		sniper.setClips(0, false);
		Assert.Contains("no shot", Sim.Exec("hit 1"));
		// With no bullets or clips the hit logs "no shot", and only the earlier hit counts as a
		// kill.
		Assert.Equal(1, GangsterManagerS.gCountKilled_DefaultMode);
	}

	[Fact]
	public void ClipsAreBoughtAndSwitchTogglesMainAndSubGunAndTheGrenadeGoesBackToTheMainGun()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		PlayerR p = PlayerRManager.player;
		Assert.Equal(1, p.curSelectedGun);
		Assert.True(Weapon(1).activeSelf);

		// A bought clip reaches the weapon object's ammo.
		WeaponR sniper = GameR.weaponManager.GetWeapon(1);
		int clips = sniper.getClips();
		Sim.Exec("click PlayUI.PlayBtnResponse ClipCount");
		Assert.Equal(clips + 1, sniper.getClips());
		// A bought clip must reach both the WeaponR record and the WeaponBehavior on the gun
		// object.
		Assert.Equal(clips + 1, Weapon(1).GetComponent<WeaponBehavior>().clips);

		// The pistol is drawn empty, so it reloads and may fire once the reload clip ends.
		Sim.Exec("click PlayUI.PlayBtnResponse SwitchBtn");
		Assert.Equal(4, p.curSelectedGun);
		Assert.True(Weapon(4).activeSelf);
		Assert.False(Weapon(1).activeSelf);
		Assert.Equal(12, GameR.weaponManager.GetWeapon(4).getBullets());
		Assert.False(Weapon(4).GetComponent<WeaponBehavior>().canShoot);
		// The empty pistol can't fire until its reload animation ends by 1.1 s.
		Sim.Exec("wait 1.1");
		Assert.True(Weapon(4).GetComponent<WeaponBehavior>().canShoot);

		Sim.Exec("click PlayUI.PlayBtnResponse GenageBtn");
		Assert.Equal((int)GUNS.G_POWER, p.curSelectedGun);
		Assert.True(Weapon(8).activeSelf);

		Sim.Exec("wait 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse SwitchBtn");
		// Switching away from the grenade returns to the main gun and keeps both main and sub
		// choices.
		Assert.Equal(1, p.curSelectedGun);
		Assert.Equal(1, p.curSelectedMainGun);
		Assert.Equal(4, p.curSelectedSubGun);
		Assert.True(Weapon(1).activeSelf);
		Assert.False(Weapon(8).activeSelf);
	}

	[Fact]
	public void ZoomWorksOnlyWithASniperGunAndAScopedShotDropsTheScopeForTheShot()
	{
		Ready();
		WeaponBehavior sniper = Weapon(1).GetComponent<WeaponBehavior>();
		Sim.Exec("slider PlayUI.cameraFovS 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse Zoom");
		Assert.False(sniper.weaponMesh.activeSelf);
		// The slider scales the scoped view: a value of 0.5 puts it 18.5 above fovmin, and the gun
		// mesh is hidden while scoped.
		Assert.Equal(0.5f * 37 + GameR.fovmin, sniper.zoomFOV, 3);

		Sim.Exec("hit 1");
		Sim.Exec("wait 0.05");
		Assert.True(sniper.weaponMesh.activeSelf);
		// A scoped shot briefly drops the scope, showing the mesh at the normal 60 view; after the
		// shot the scope and its view return.
		Assert.Equal(60f, sniper.zoomFOV);
		Sim.Exec("wait 1.2");
		Assert.False(sniper.weaponMesh.activeSelf);
		Assert.Equal(0.5f * 37 + GameR.fovmin, sniper.zoomFOV, 3);

		Sim.Exec("wait 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse Zoom");
		// A second Zoom click leaves the scope and restores the 60 view.
		Assert.True(sniper.weaponMesh.activeSelf);
		Assert.Equal(60f, sniper.zoomFOV);

		Sim.Exec("wait 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse SwitchBtn");
		Sim.Exec("wait 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse Zoom");
		WeaponBehavior pistol = Weapon(4).GetComponent<WeaponBehavior>();
		Assert.True(pistol.weaponMesh.activeSelf);
		// On the pistol Zoom changes nothing: the mesh stays visible at 60.
		Assert.Equal(60f, pistol.zoomFOV);
	}

	[Fact]
	public void TheGun6ReloadInsertsTwoShellsAndIsReadyAfterTheBoltPull()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		PlayerRManager.player.setCurSelectedSubGun(6);
		// Gun 6 is drawn empty: its reload starts at once.
		string log = Sim.Exec("click PlayUI.PlayBtnResponse SwitchBtn") + Sim.Exec("wait 1.0");
		WeaponBehavior wb = Weapon(6).GetComponent<WeaponBehavior>();
		// Splitting on the sound name gives one more piece than its count, so this checks that
		// exactly two shells were inserted.
		Assert.Equal(2, log.Split("InsertshellSound").Length - 1);
		Assert.False(wb.canShoot);
		Sim.Exec("wait 0.7");
		// The gun is ready only after the extra 0.7 s for the bolt pull.
		Assert.True(wb.canShoot);
	}

	[Fact]
	public void AGrenadeThrowRunsPullpinThrowAndDeployFromTheStockTheHudShowsAndBuys()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		PropR grenades = GameR.propManager.getCurSelectedGrenades();
		Assert.Equal(2, grenades.getCount());
		Sim.Exec("click PlayUI.PlayBtnResponse GenageBtn");
		Sim.Exec("wait 1");
		Animation anim = Weapon(8).GetComponent<Animation>();
		Sim.Exec("press");
		Sim.Exec("release");
		Assert.True(anim.IsPlaying("pullpin"));
		// Releasing starts the pin pull and takes a grenade from the stock at once.
		Assert.Equal(1, grenades.getCount());
		Sim.Exec("wait 0.65");
		Assert.True(anim.IsPlaying("throw"));
		Sim.Exec("wait 0.5");
		Assert.True(anim.IsPlaying("deploy"));

		int coins = PlayerRManager.player.coins;
		// Clicking the grenade button while holding a grenade buys one, charging its price and
		// showing the new count as X2.
		Sim.Exec("click PlayUI.PlayBtnResponse GenageBtn");
		Assert.Equal(coins - grenades.getPrice(), PlayerRManager.player.coins);
		Assert.Equal(2, grenades.getCount());
		Assert.Equal("X2", PlayUI.playUIScript.gCount.text);
	}
}
