/*
 * Starts the menu under a culture that uses comma decimals while capturing the Debug log. It
 * checks that weapons, maps, the default sensitivity and the sound resource are set up. It then
 * changes sensitivity, zombie level and a weapon's watched ads, restarts, and checks that these
 * survive while smoothSpeed keeps its default.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SceneZeroBuildsTheManagersAndReadsTheSavedSensitivity()
	{
		TestBase.Fresh();
		var logs = new System.Collections.Generic.List<string>();
		var prev = UnityEngine.Debug.onLog;
		var culture = System.Globalization.CultureInfo.CurrentCulture;
		UnityEngine.Debug.onLog = logs.Add;
		// A device whose culture writes decimals with a comma still reads the weapons' dot decimals.
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		// The finally block restores the log hook and the culture even if the start throws, so
		// later tests don't run under de-DE.
		try { Sim.Start("menu"); }
		finally { UnityEngine.Debug.onLog = prev; System.Globalization.CultureInfo.CurrentCulture = culture; }
		Assert.Contains("Weapon Count:20", logs);
		// Getting exactly 1.2 proves the weapon data's dot decimals were read without using the
		// comma culture.
		Assert.Equal(1.2f, GameR.weaponManager.GetWeapon(1).FRATES);
		Assert.NotNull(GameR.weaponManager.GetWeapon(19));
		// Weapon 19 exists and 20 does not, which matches the logged count of 20.
		Assert.Null(GameR.weaponManager.GetWeapon(20));
		Assert.Equal(5, GameR.mapManager.maps.Count);
		for (int i = 0; i < 4; i++) Assert.True(GameR.mapManager.GetMapByIndex(i).active);
		Assert.False(GameR.mapManager.GetMapByIndex(4).active);
		Assert.Equal(0.5f, GameR.sensitivityValue);
		Assert.NotNull(GameR.gameSoundRes);

		GameR.SetSensitivityValue(0.8f);
		GameR.modeManager.SetZombieModeLevel(7);
		GameR.weaponManager.GetWeapon(2).WatchedAds = 2;
		TestBase.Restart("menu");
		Assert.Equal(0.8f, GameR.sensitivityValue);
		Assert.Equal(7, GameR.modeManager.zombieModeLevel);
		Assert.Equal(2, GameR.weaponManager.GetWeapon(2).watchedAds);
		Assert.Equal(0.5f, GameR.smoothSpeed);
	}
}
