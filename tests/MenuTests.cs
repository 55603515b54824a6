/*
 * Drives the menu example's menu and store screens with clicks, keys and waits sent to Sim,
 * checking game state, coins, selected guns and what show prints. StoreTab is the common start for
 * the store tests.
 */
using Xunit;

/// <summary>The Menu/Store UI of `-- menu`, driven through the example's commands.</summary>
public class MenuTests
{
	/// <summary>A fresh first start, past the loading screen, on the store's tab.</summary>
	static void StoreTab(string tab)
	{
		// The 1.5 s wait runs out the loading screen, so the store sits on the map tab before the
		// tab click.
		TestBase.Fresh();
		Sim.Start("menu");
		Sim.Exec("wait 1.5");
		Sim.Exec("click Store.StoreBtnResponse " + tab);
	}

	[Fact]
	public void FirstStartShowsTheLoadingScreenThenTheMapTab()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		Assert.Equal(GameState.MENU, GameR.gameState);
		Assert.Contains("LoadingObj/Label: Loading...", Sim.Exec("show"));
		Sim.Exec("wait 1.5");
		Assert.Equal(GameState.MAP, GameR.gameState);
		string screen = Sim.Exec("show");
		Assert.DoesNotContain("Loading...", screen);
		Assert.Contains("StoreObj/Title: Map", screen);
	}

	[Fact]
	public void KeyAReplaysTheSlideInToTheEnd()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		Sim.Exec("key A");
		Sim.Exec("wait 1");
		// Once the replayed slide-in has ended within the second, Share rests at x 356.2.
		Assert.Equal(new UnityEngine.Vector3(356.2f, 0, 0), Menu.menuScript.menuObj.transform.Find("Share").localPosition);
		Assert.Contains("MenuObj/Play/Label: Play", Sim.Exec("show"));
	}

	[Fact]
	public void BoughtWeaponIsOwnedAndEquippedAfterARestart()
	{
		StoreTab("Weapon");
		Sim.Exec("click Store.WeaponBtnResponse LW10");
		Assert.Contains("Revolver", Sim.Exec("show"));
		Sim.Exec("click Store.WeaponBtnResponse UnlockButton");
		Assert.Equal(3000 - 1500, PlayerRManager.player.coins);

		// After the restart, ownership, sub gun 9 (LW10) and the 1500 coins left are read back.
		TestBase.Restart("menu");
		Sim.Exec("wait 1.5");
		Assert.True(GameR.weaponManager.GetWeapon(9).active);
		Assert.Equal(9, PlayerRManager.player.curSelectedSubGun);
		Assert.Equal(1500, PlayerRManager.player.coins);
		Sim.Exec("click Store.StoreBtnResponse Weapon");
		Sim.Exec("click Store.WeaponBtnResponse LW10");
		string screen = Sim.Exec("show");
		Assert.Contains("WeaponTab/Equiped/Label: " + GameStringR.equiped, screen);
		Assert.DoesNotContain("PriceBox/Price", screen);
	}

	[Fact]
	public void UnlockRefusesWhenCoinsAreShort()
	{
		StoreTab("Weapon");
		// LW20 (index 19) costs more than the 3000 start coins, so nothing changes, and buying
		// clips for the locked gun is refused too.
		Sim.Exec("click Store.WeaponBtnResponse LW20");
		Sim.Exec("click Store.WeaponBtnResponse UnlockButton");
		Assert.Equal(3000, PlayerRManager.player.coins);
		Assert.False(GameR.weaponManager.GetWeapon(19).active);
		Assert.Contains("Msg: " + GameStringR.noCoins, Sim.Exec("show"));
		Assert.Contains(GameStringR.cantBuyBullet, Sim.Exec("click Store.WeaponBtnResponse BuyClipsButton"));
	}

	[Fact]
	public void MainGunsFillTheMainSlotAndOthersTheSubSlot()
	{
		StoreTab("Weapon");
		Sim.Exec("send GameR.AddCoins 10000");
		Sim.Exec("click Store.WeaponBtnResponse LW4");
		Sim.Exec("click Store.WeaponBtnResponse UnlockButton");
		// LW4 lands in the main slot as index 3; LW8 lands in the sub slot as index 7 and becomes
		// the current gun, leaving the main slot alone.
		Assert.Equal(3, PlayerRManager.player.curSelectedMainGun);
		Assert.Equal(4, PlayerRManager.player.curSelectedSubGun);
		Sim.Exec("click Store.WeaponBtnResponse LW8");
		Sim.Exec("click Store.WeaponBtnResponse EquipButton");
		Assert.Equal(3, PlayerRManager.player.curSelectedMainGun);
		Assert.Equal(7, PlayerRManager.player.curSelectedSubGun);
		Assert.Equal(7, PlayerRManager.player.curSelectedGun);

		// No weapon is a knife: the knife equip leaves the sub gun.
		GameR.weaponManager.EquipKnifeWp();
		Assert.Equal(7, PlayerRManager.player.curSelectedSubGun);
	}

	[Fact]
	public void DefenseUpgradeCostsTheNextLevelsPrice()
	{
		StoreTab("Defense");
		Sim.Exec("click Store.DefenseBtnResponse Upgrade");
		Assert.Equal(1, PlayerRManager.player.deflevel);
		// Level 1 costs needCoinsUpgrade(1); the label then shows the level 2 price.
		Assert.Equal(3000 - NumericalZombieModeManager.needCoinsUpgrade(1), PlayerRManager.player.coins);
		Assert.Contains("需要 " + NumericalZombieModeManager.needCoinsUpgrade(2), Sim.Exec("show"));
	}

	[Fact]
	public void MedkitQuantityNeverDropsBelowOne()
	{
		StoreTab("Defense");
		Sim.Exec("click Store.DefenseBtnResponse Reduce");
		// Reduce at 1 keeps 1; two Adds make 3 kits for 150, 50 each, and buying adds all 3.
		Assert.Contains("DefenseTab/Count: 1", Sim.Exec("show"));
		Sim.Exec("click Store.DefenseBtnResponse Add");
		Sim.Exec("click Store.DefenseBtnResponse Add");
		Assert.Contains("DefenseTab/Price: 150", Sim.Exec("show"));
		int before = GameR.propManager.getMedical().count;
		Sim.Exec("click Store.DefenseBtnResponse BuyM");
		Assert.Equal(before + 3, GameR.propManager.getMedical().count);
		Assert.Equal(3000 - 150, PlayerRManager.player.coins);
	}

	[Fact]
	public void LevelSelectPicksAReachedLevelAndEscapeGoesBack()
	{
		StoreTab("TabMap");
		// Level 4 is reached on map index 2, which Map3 selects; Level5 is past it and leaves -1,
		// Level4 is taken; Escape goes to the map tab, then to the menu.
		GameR.modeManager.setSniperModeLevel(2, 4);
		Sim.Exec("click Store.MapBtnResponse Map3");
		Assert.Equal(GameState.LEVEL, GameR.gameState);
		Assert.Equal(3, GameR.mapManager.curMapIndex);
		Sim.Exec("click LevelS.LevelBtnResponse Level5");
		Assert.Equal(-1, GangsterManagerS.curSelectLevel);
		Sim.Exec("click LevelS.LevelBtnResponse Level4");
		Assert.Equal(4, GangsterManagerS.curSelectLevel);
		Sim.Exec("key Escape");
		Assert.Equal(GameState.MAP, GameR.gameState);
		Assert.DoesNotContain("LevelObj", Sim.Exec("show"));
		Sim.Exec("key Escape");
		Assert.Equal(GameState.MENU, GameR.gameState);
	}
}
