using UnityEngine;
using System.Reflection;
using Xunit;

public class StartTests
{
	/// <summary>
	/// A new run of the program on the saved prefs file: no objects, the statics a new process
	/// starts with, and the prefs read back from the file.
	/// </summary>
	internal static void Restart(string ui)
	{
		Host.Reset();
		typeof(PreviewLabs.PlayerPrefs).GetField("values", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameR.mapManager = null;
		GameR.weaponManager = null;
		GameR.propManager = null;
		GameR.modeManager = null;
		GameR.gameManager = null;
		GameR.gameState = GameState.MENU;
		PlayerRManager.player = null;
		Menu.bStarted = false;
		MenuFps1.bStarted = false;
		Ads.ads = null;
		Sim.Start(ui);
	}

	[Fact]
	public void SceneZeroBuildsTheManagersAndReadsTheSavedSensitivity()
	{
		TestBase.Fresh();
		var logs = new System.Collections.Generic.List<string>();
		var prev = UnityEngine.Debug.onLog;
		UnityEngine.Debug.onLog = logs.Add;
		try { Sim.Start("menu"); }
		finally { UnityEngine.Debug.onLog = prev; }
		Assert.Contains("Weapon Count:20", logs);
		Assert.NotNull(GameR.weaponManager.GetWeapon(19));
		Assert.Null(GameR.weaponManager.GetWeapon(20));
		Assert.Equal(5, GameR.mapManager.maps.Count);
		for (int i = 0; i < 4; i++) Assert.True(GameR.mapManager.GetMapByIndex(i).active);
		Assert.False(GameR.mapManager.GetMapByIndex(4).active);
		Assert.Equal(0.5f, GameR.sensitivityValue);
		Assert.NotNull(GameR.gameSoundRes);

		GameR.SetSensitivityValue(0.8f);
		Restart("menu");
		Assert.Equal(0.8f, GameR.sensitivityValue);
		Assert.Equal(0.5f, GameR.smoothSpeed);
	}
}
