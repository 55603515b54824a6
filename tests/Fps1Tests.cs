/*
 * Plays the fps1 example's menu and store through clicks, slider moves and text input sent to Sim,
 * and checks coins, map and level choice, settings and the exit and rate dialogs.
 */
using UnityEngine;
using Xunit;

/// <summary>The MenuFps1/StoreFps1 UI of `-- fps1`, driven through the example's commands.</summary>
public class Fps1Tests
{
	/// <summary>
	/// Opens the level store: a fresh fps1 start, then the menu's PlayBtn.
	/// </summary>
	static void Levels()
	{
		TestBase.Fresh();
		Sim.Start("fps1");
		Sim.Exec("click MenuFps1.OnClick PlayBtn");
	}

	[Fact]
	public void BuyMapFiveSelectItAndPlayIntoProgress()
	{
		Levels();
		// 30000 on top of the starting 3000 covers map five's 22000, leaving 11000; buying also
		// selects it, so curMapIndex reads 5 while GetMapByIndex takes the zero-based 4.
		Sim.Exec("send Purchase.PayItemByAds 30000");
		Sim.Exec("click StoreFps1.OnClick mission05");
		Assert.Equal(33000 - 22000, PlayerRManager.player.coins);
		Assert.True(GameR.mapManager.GetMapByIndex(4).active);
		Assert.Equal(5, GameR.mapManager.curMapIndex);
		Sim.Exec("click StoreFps1.OnClick PlayBtn");
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		// A weaponBtn click while the round is starting leaves the state at PROGRESS; map5 is
		// loaded a second later.
		Sim.Exec("click StoreFps1.OnClick weaponBtn");
		Assert.Equal(GameState.PROGRESS, GameR.gameState);
		Sim.Exec("wait 1");
		Assert.Equal("map5", Host.sceneName);
	}

	[Fact]
	public void LockedMapIsRefusedWhenCoinsAreShort()
	{
		Levels();
		Sim.Exec("click StoreFps1.OnClick mission05");
		// With only 3000 coins the buy is refused: coins, the lock and the selected map 2 stay as
		// they were, and the screen shows noCoins and the 22000 price.
		Assert.Equal(3000, PlayerRManager.player.coins);
		Assert.False(GameR.mapManager.GetMapByIndex(4).active);
		Assert.Equal(2, GameR.mapManager.curMapIndex);
		string screen = Sim.Exec("show");
		Assert.Contains("Msg: " + GameStringR.noCoins, screen);
		Assert.Contains("mission05/lock COIN/Result: 22000", screen);
	}

	[Fact]
	public void LevelPagesCountNinePerPageAndOnlyReachedLevelsArePicked()
	{
		TestBase.Fresh();
		Sim.Start("fps1");
		// Level 12 reached opens the store on page two; with nine levels a page, page two starts
		// at 10, so Level2 is 11 and is picked, while Level4 is 13, past 12, and the pick stays
		// 11.
		GameR.modeManager.setBombBreakModeLevel(0, 12);
		Sim.Exec("click MenuFps1.OnClick PlayBtn");
		Sim.Exec("click StoreFps1.OnClick mission01");
		Sim.Exec("click StoreFps1.OnClick 02BreakBombBtn");
		Assert.Equal(12, BreakBombModeManager.curSelectLevel);
		Sim.Exec("click StoreFps1.OnClick PreBtn");
		// The newline makes sure the label reads 1 and not 10 or more.
		Assert.Contains("Level/Level1/Num1: 1" + System.Environment.NewLine, Sim.Exec("show"));
		Sim.Exec("click StoreFps1.OnClick NextBtn");
		Assert.Contains("Level/Level1/Num1: 10", Sim.Exec("show"));
		Sim.Exec("click StoreFps1.OnClick Level2");
		Assert.Equal(11, BreakBombModeManager.curSelectLevel);
		Sim.Exec("click StoreFps1.OnClick Level4");
		Assert.Equal(11, BreakBombModeManager.curSelectLevel);
	}

	[Fact]
	public void AddedCoinsShowInTheStoresCoinsLabel()
	{
		TestBase.Fresh();
		Sim.Start("fps1");
		Sim.Exec("click MenuFps1.OnClick ShopBtn");
		Sim.Exec("send GameR.AddCoins 100");
		Assert.Contains("Store/Coins: 3100", Sim.Exec("show"));
	}

	[Fact]
	public void SlidersMapToSettingsAndUpgradeBuysOnlyNumbers()
	{
		TestBase.Fresh();
		Sim.Start("fps1");
		Sim.Exec("click MenuFps1.OnClick SettingBtn");
		StoreFps1 s = StoreFps1.storeScript;
		Assert.Equal(0.5f * 0.5f - 0.1f, s.sensitivity.value, 4);
		Sim.Exec("slider StoreFps1.sensitivity 0.4");
		Assert.Equal(1f, GameR.sensitivityValue, 4);
		Assert.Contains("Adjust Sensitivity:1.00", Sim.Exec("show"));
		Sim.Exec("slider StoreFps1.smoothSpeedSlider 0");
		Assert.Equal(0.2f, GameR.smoothSpeed, 4);

		// Unparsable input upgrades nothing; 25 buys 25 defense for 25 coins, one coin a point.
		Sim.Exec("input StoreFps1.input abc");
		Sim.Exec("click StoreFps1.OnClick Upgrade");
		Assert.Equal(0, PlayerRManager.player.defense);
		Sim.Exec("input StoreFps1.input 25");
		Sim.Exec("click StoreFps1.OnClick Upgrade");
		Assert.Equal(25, PlayerRManager.player.defense);
		Assert.Equal(3000 - 25, PlayerRManager.player.coins);
	}

	[Fact]
	public void ExitDialogOpensAfterASecondAndRateDialogStaysUntilClose()
	{
		TestBase.Fresh();
		Sim.Start("fps1");
		Sim.Exec("click MenuFps1.OnClick ExitBtn");
		Assert.Equal(GameState.MENU, GameR.gameState);
		Sim.Exec("wait 1");
		Assert.Equal(GameState.EXIT, GameR.gameState);
		Assert.Contains("Exit the game?", Sim.Exec("show"));
		Sim.Exec("click ExitFps1.OnClick Close");
		Assert.Equal(GameState.MENU, GameR.gameState);

		Sim.Exec("click MenuFps1.OnClick RateBtn");
		Assert.Equal(GameState.RATE, GameR.gameState);
		Assert.Contains("Rate us 5 stars!", Sim.Exec("show"));
		Sim.Exec("click PlayRateFps1.PlayRateBtnResponse Close");
		Assert.Equal(GameState.MENU, GameR.gameState);
		Assert.DoesNotContain("Rate us", Sim.Exec("show"));
	}
}
