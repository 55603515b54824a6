using UnityEngine;
using Xunit;

/// <summary>
/// Weapon switching, the sniper scope and the weapons' animations in a map scene (PlayUI, WeaponBehavior, WeaponAnimR).
/// </summary>
public class WeaponTests
{
	static GameObject Weapon(int gun)
	{
		return Camera.main.GetComponent<CameraKick>().weaponObj.GetComponent<PlayerWeapons>().weaponOrder[gun + 1];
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
		Assert.Equal(clips + 1, Weapon(1).GetComponent<WeaponBehavior>().clips);

		Sim.Exec("click PlayUI.PlayBtnResponse SwitchBtn");
		Assert.Equal(4, p.curSelectedGun);
		Assert.True(Weapon(4).activeSelf);
		Assert.False(Weapon(1).activeSelf);
		Assert.True(Weapon(4).GetComponent<Animation>().IsPlaying("draw"));
		Weapon(4).GetComponent<WeaponBehavior>().canShoot = false;
		Sim.Exec("wait 0.6");
		Assert.True(Weapon(4).GetComponent<WeaponBehavior>().canShoot);

		Sim.Exec("click PlayUI.PlayBtnResponse GenageBtn");
		Assert.Equal((int)GUNS.G_POWER, p.curSelectedGun);
		Assert.True(Weapon(8).activeSelf);

		Sim.Exec("wait 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse SwitchBtn");
		Assert.Equal(1, p.curSelectedGun);
		Assert.Equal(1, p.curSelectedMainGun);
		Assert.Equal(4, p.curSelectedSubGun);
		Assert.True(Weapon(1).activeSelf);
		Assert.False(Weapon(8).activeSelf);
	}

	[Fact]
	public void ZoomWorksOnlyWithASniperGun()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		WeaponBehavior sniper = Weapon(1).GetComponent<WeaponBehavior>();
		Sim.Exec("slider PlayUI.cameraFovS 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse Zoom");
		Assert.False(sniper.weaponMesh.activeSelf);
		Assert.Equal(0.5f * 37 + GameR.fovmin, sniper.zoomFOV, 3);

		Sim.Exec("wait 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse Zoom");
		Assert.True(sniper.weaponMesh.activeSelf);
		Assert.Equal(60f, sniper.zoomFOV);

		Sim.Exec("wait 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse SwitchBtn");
		Sim.Exec("wait 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse Zoom");
		WeaponBehavior pistol = Weapon(4).GetComponent<WeaponBehavior>();
		Assert.True(pistol.weaponMesh.activeSelf);
		Assert.Equal(60f, pistol.zoomFOV);
	}

	[Fact]
	public void TheGun6ReloadInsertsTwoShellsAndIsReadyAfterTheBoltPull()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		PlayerRManager.player.setCurSelectedGun(6);
		GameObject w = Weapon(6);
		w.SetActive(true);
		Sim.Exec("wait 0.1");
		WeaponBehavior wb = w.GetComponent<WeaponBehavior>();
		wb.canShoot = false;
		w.GetComponent<WeaponAnimR>().reload();
		string log = Sim.Exec("wait 1.0");
		Assert.Equal(2, log.Split("InsertshellSound").Length - 1);
		Assert.False(wb.canShoot);
		Sim.Exec("wait 1.2");
		Assert.True(wb.canShoot);
	}

	[Fact]
	public void AGrenadeThrowRunsPullpinThrowAndDeploy()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		Sim.Exec("click PlayUI.PlayBtnResponse GenageBtn");
		Sim.Exec("wait 1");
		Animation anim = Weapon(8).GetComponent<Animation>();
		Weapon(8).GetComponent<WeaponAnimR>().shoot1();
		Assert.True(anim.IsPlaying("pullpin"));
		Sim.Exec("wait 0.65");
		Assert.True(anim.IsPlaying("throw"));
		Sim.Exec("wait 0.5");
		Assert.True(anim.IsPlaying("deploy"));
	}
}
