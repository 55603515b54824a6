/*
 * Plays rounds in the map scenes. StartMap sets map, mode and level on the managers from the menu
 * scene, loads map<n> directly and waits half a second; the tests then click HUD buttons, wait on
 * the simulated clock and check blood, coins, labels and saved level progress.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Round start, HUD, items, pause and game over in the map scenes (GamePlayR, PlayUI, PropR, ArmR, PauseUI, OverUI).
/// </summary>
public class RoundTests
{
	/// <summary>The menu scene, then straight into a map scene in the given mode and level.</summary>
	internal static void StartMap(GameMode mode, int map = 1, int level = 1)
	{
		TestBase.Fresh();
		Sim.Start("menu");
		GameR.mapManager.curMapIndex = map;
		GameR.modeManager.setCurMode(mode);
		GangsterManagerS.curSelectLevel = level;
		BreakBombModeManager.curSelectLevel = level;
		HostageRescueModeManager.curSelectLevel = level;
		Host.LoadScene("map" + map);
		// The round starts in the first frame, the gangsters it spawns in the next; a click
		// debounce left from an earlier run is over after 0.3 s.
		Sim.Exec("wait 0.5");
	}

	/// <summary>
	/// Assumes a running round, with PlayUI.playUIScript set.
	/// </summary>
	static string Label(string path)
	{
		return Wire.FindUnder(PlayUI.playUIScript.gameObject, path).GetComponent<UILabel>().text;
	}

	[Fact]
	public void SniperRoundFromTheStoreSpawnsShowsTheHudAndEndsInATimeoutLoss()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		Sim.Exec("click Store.MapBtnResponse Map1");
		Sim.Exec("click LevelS.LevelBtnResponse Level1");
		Sim.Exec("click Store.StoreBtnResponse Play");
		// Two seconds let map1 load and spawn; the sniper round then has 3 gangsters out against a
		// kill target of 4.
		Sim.Exec("wait 2");

		Assert.Equal("map1", Host.sceneName);
		Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Gangsters").Length);
		Assert.Equal(new Vector3(0, 0, -30), GameObject.FindGameObjectWithTag("Player").transform.position);
		string screen = Sim.Exec("show");
		Assert.Contains("Kills: 0/4", screen);
		Assert.Contains("Level/Value: L1", screen);

		// A weapon switch stops PlayUI's coroutines; the countdown goes on.
		Sim.Exec("click PlayUI.PlayBtnResponse SwitchBtn");
		// 120 s run out the time limit, so the round is lost and the saved sniper level stays 1.
		Sim.Exec("wait 120");
		Assert.Equal(GameState.QGAMEOVER, GameR.gameState);
		Assert.Equal("Lose", OverUI.overUIScript.result.text);
		Assert.Equal(1, GameR.modeManager.getSniperModeLevel(0));

		// Escape on the game-over screen is its MenuBtn.
		Sim.Exec("key Escape");
		Sim.Exec("wait 1");
		Assert.Equal("menu", Host.sceneName);
	}

	[Fact]
	public void AMedkitHealsFortyUpToAHundredAndIsBoughtWhenNoneAreLeft()
	{
		StartMap(GameMode.SniperMode);
		PropR med = GameR.propManager.getMedical();
		// With one kit and 70 blood a click heals to 100, capped rather than 110, and uses the
		// kit; with none left the next click buys one for its price; at full health the kit is
		// kept. Each 0.5 s wait clears the click debounce.
		med.setCount(1, false);
		PlayerRManager.player.setBlood(70);
		int coins = PlayerRManager.player.coins;

		Sim.Exec("click PlayUI.PlayBtnResponse MedicalBtn");
		Assert.Equal(100, PlayerRManager.player.blood);
		Assert.Equal(0, med.getCount());

		Sim.Exec("wait 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse MedicalBtn");
		Assert.Equal(1, med.getCount());
		Assert.Equal(coins - med.getPrice(), PlayerRManager.player.coins);

		// At full health a kit is kept.
		Sim.Exec("wait 0.5");
		Sim.Exec("click PlayUI.PlayBtnResponse MedicalBtn");
		Assert.Equal(1, med.getCount());
	}

	[Fact]
	public void ADecoyIsThrownOnceThenCoolsDownAndGoesAfterItsLife()
	{
		StartMap(GameMode.SniperMode);
		PropR decoy = GameR.propManager.getDecoy();
		decoy.setCount(2, false);

		// One Egg appears half a second after the throw; a click during the cooldown only shows
		// eCooling; after 10 s the egg is gone and bHasEgg is cleared.
		Sim.Exec("click PlayUI.PlayBtnResponse Decoy");
		Sim.Exec("wait 0.5");
		Assert.Single(GameObject.FindGameObjectsWithTag("Egg"));
		Assert.Equal(1, decoy.getCount());

		string again = Sim.Exec("click PlayUI.PlayBtnResponse Decoy");
		Assert.Contains(GameStringR.eCooling, again);
		Assert.Equal(1, decoy.getCount());

		Sim.Exec("wait 10");
		Assert.Empty(GameObject.FindGameObjectsWithTag("Egg"));
		Assert.False(Egg.bHasEgg);
	}

	[Fact]
	public void ArmourAddsBloodAndGlovesSetTheArmReach()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		GameR.propManager.getCurSelectedArmor().setCount(1, false);
		GameR.propManager.getCurSelectedGloves().setCount(1, false);
		GameR.mapManager.curMapIndex = 1;
		Host.LoadScene("map1");
		Sim.Exec("wait 0.1");
		// Owned armour adds its power to the 100 starting blood and owned gloves set lSize to
		// their power times xScale; a fresh StartMap without them gives 100 blood and 20 times
		// xScale.
		Assert.Equal(100 + GameR.propManager.getCurSelectedArmor().getPower(), PlayerRManager.player.blood);
		Assert.Equal(GameR.propManager.getCurSelectedGloves().power * AdjustGui.xScale, ArmR.lSize);

		StartMap(GameMode.SniperMode);
		Assert.Equal(100, PlayerRManager.player.blood);
		Assert.Equal(20 * AdjustGui.xScale, ArmR.lSize);
	}

	[Fact]
	public void ZombieModeAddsTheDefenceBonusAndNamesTheKillTarget()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		GameR.modeManager.setCurMode(GameMode.ZombieMode);
		GameR.mapManager.curMapIndex = 1;
		int zl = GameR.modeManager.zombieModeLevel;
		Host.LoadScene("map1");
		Sim.Exec("wait 0.1");
		// The defence for the player's level and the zombie level is added to 100 blood, and the
		// message puts the sum of the three enemy counts in place of $.
		Assert.Equal(100 + NumericalZombieModeManager.getPlayerDefense(PlayerRManager.player.level, zl), PlayerRManager.player.blood);
		int target = NumericalZombieModeManager.getEnemyCountUnBoss(zl) + NumericalZombieModeManager.getEnemyCountMediumBoss(zl) + NumericalZombieModeManager.getEnemyCountBoss(zl);
		Assert.Equal(GameStringR.needKill.Replace("$", target.ToString()), ShowMessage.msg.label.text);
	}

	[Fact]
	public void AWinSavesTheNextLevelAndALossDoesNot()
	{
		StartMap(GameMode.SniperMode);
		// ShowGameOver(1) is a loss and (0) a win: only the win raises the saved level from 1 to
		// 2, and a break-bomb win also makes getStars(BreakBomb, 0, 1) read 3.
		OverUI.overUIScript.ShowGameOver(1);
		Assert.Equal(1, GameR.modeManager.getSniperModeLevel(0));

		StartMap(GameMode.SniperMode);
		OverUI.overUIScript.ShowGameOver(0);
		Assert.Equal(2, GameR.modeManager.getSniperModeLevel(0));

		StartMap(GameMode.BreakBomb);
		OverUI.overUIScript.ShowGameOver(0);
		Assert.Equal(2, GameR.modeManager.getBombBreakModeLevel(0));
		Assert.Equal(3, GameR.modeManager.getStars(GameMode.BreakBomb, 0, 1));
	}

	[Fact]
	public void ABreakBombRoundShowsItsBombCounter()
	{
		StartMap(GameMode.BreakBomb);
		Assert.Contains("Value: 0/" + BreakBombModeManager.needBreakBombCount, Sim.Exec("show"));
	}

	[Fact]
	public void PauseStopsTheClockAndResumeRestartsTheCountdown()
	{
		StartMap(GameMode.SniperMode);
		Sim.Exec("wait 3");
		Sim.Exec("click PlayUI.PlayBtnResponse Pause");
		Assert.Equal(GameState.PAUSE, GameR.gameState);
		// left is the time remaining at the pause; after 30 s paused, resume leaves the same time
		// to one decimal place, and the label shows it cut to whole seconds.
		float left = GangsterManagerS.timeLimit - (Time.time - GangsterManagerS.playTime);
		Sim.Exec("wait 30");
		Sim.Exec("click PauseUI.PauseBtnResponse Resume");
		Assert.Equal(GameState.GAMEPLAY, GameR.gameState);
		Assert.Equal(left, GangsterManagerS.timeLimit - (Time.time - GangsterManagerS.playTime), 1);
		Assert.Equal(((int)left).ToString(), Label("Time/Value"));

		// In play Escape pauses; in pause it leads back to the menu a second later.
		Sim.Exec("key Escape");
		Assert.Equal(GameState.PAUSE, GameR.gameState);
		Sim.Exec("key Escape");
		Sim.Exec("wait 1");
		Assert.Equal("menu", Host.sceneName);
	}
}
