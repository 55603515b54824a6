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
		TestBase.Restart("menu");
		Assert.Equal(0.8f, GameR.sensitivityValue);
		Assert.Equal(0.5f, GameR.smoothSpeed);
	}
}
