using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The gangsters' fight in a map scene round (GangsterS and its states, GangsterManagerS, the player's ApplyDamage).
/// </summary>
public class CombatTests
{
	static GameObject[] Alive()
	{
		return GameObject.FindGameObjectsWithTag("Gangsters");
	}

	/// <summary>After the sniper's 1.2 s between shots (its FRATES), shoots the first gangster the
	/// camera sees, waiting up to 60 s for one to come out of cover.</summary>
	static string HitOneInSight(bool head)
	{
		Sim.Exec("wait 1.2");
		for (int t = 0; t < 120; t++)
		{
			Vector3 eye = Camera.main.transform.position;
			int n = System.Array.FindIndex(Alive(), g => Physics.Linecast(eye, g.transform.position, out RaycastHit h) && h.collider.gameObject == g);
			if (n >= 0) return Sim.Exec("hit " + (n + 1) + (head ? " head" : string.Empty));
			Sim.Exec("wait 0.5");
		}
		return "no gangster in sight";
	}

	static GangsterStateS State(GameObject g)
	{
		GangsterS s = g.GetComponent<GangsterS>();
		return s != null ? s.gState : g.GetComponent<GangsterNew>().gState;
	}

	[Fact]
	public void HitsKillAWaveAndTheLastKillOfTheQuotaWins()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		int coins = PlayerRManager.player.coins;
		// Level 1 asks for 4 kills: a wave of 3, then 1. The sniper rifle kills with one hit.
		for (int i = 0; i < 3; i++) HitOneInSight(false);
		Assert.Equal(3, GangsterManagerS.gCountKilled_DefaultMode);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("GangstersDeath").Length);
		Assert.Equal(coins + 3 * NumericalZombieModeManager.rewardCoins(1), PlayerRManager.player.coins);
		Assert.Single(Alive());

		string last = HitOneInSight(true);
		Assert.Contains("QDT headshot", last);
		Assert.Equal(1, GangsterManagerS.headshots);
		Assert.Equal(GameState.QGAMEOVER, GameR.gameState);
		Assert.Equal(GameStringR.fWin, OverUI.overUIScript.result.text);
		Assert.Equal(2, GameR.modeManager.getSniperModeLevel(0));
	}

	[Fact]
	public void ShootingTheGangstersInTurnUnderFireWinsTheRound()
	{
		// No gangster can fire at the player from a spot where the player's shot can't reach it.
		Pistol();
		for (int k = 0; GameR.gameState == GameState.GAMEPLAY && k < 60; k++)
		{
			Sim.Exec("hit " + (k % System.Math.Max(1, Alive().Length) + 1) + " head");
			Sim.Exec("wait 2.5");
		}
		Assert.Equal(GameStringR.fWin, OverUI.overUIScript.result.text);
	}

	[Fact]
	public void AHeadHitTakesTwiceTheBodyDamage()
	{
		// The pistol, gun 4 (attack 20); level 1 gangsters take full damage.
		Pistol();
		Sim.Exec("hit 1");
		Assert.Equal(0.8f, QDT.qdt.enemyBlood.value, 3);
		Sim.Exec("wait 0.3");
		Sim.Exec("hit 1 head");
		Assert.Equal(0.4f, QDT.qdt.enemyBlood.value, 3);
	}

	[Fact]
	public void OnlyOneGangsterTakesTheFightingSlotAndItsDeathFreesIt()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		Sim.Exec("wait 1");
		GameObject[] gs = Alive();
		GangsterS.crossFireState = CrossFireState.CrossFire;
		Sim.Exec("wait 0.2");
		Assert.Single(gs, g => State(g) == GangsterStateS.Fighting);
		Assert.Equal(2, gs.Count(g => State(g) == GangsterStateS.Hide));

		// The others reach cover, turn and wait ready; the freed slot makes one of them fight.
		GameObject fighter = gs.First(g => State(g) == GangsterStateS.Fighting);
		Sim.Exec("hit " + (System.Array.IndexOf(gs, fighter) + 1));
		Assert.Equal("GangstersDeath", fighter.tag);
		Sim.Exec("wait 8");
		GameObject[] others = gs.Where(g => g != fighter).ToArray();
		Assert.Single(others, g => State(g) == GangsterStateS.Fighting || State(g) == GangsterStateS.Reload);
		Assert.Single(others, g => State(g) == GangsterStateS.ReadyFight);
	}

	/// <summary>Waits (up to 10 s) until g's state changes; returns the new one.</summary>
	static GangsterStateS Next(GameObject g)
	{
		GangsterStateS s = State(g);
		for (int i = 0; i < 100 && State(g) == s; i++) Sim.Exec("wait 0.1");
		return State(g);
	}

	[Fact]
	public void BehindCoverTheFighterLosesThePlayerAndFightsAgainOnceInSight()
	{
		GameObject g = FightStarted(1);
		// The level's hide point Hide1, behind its cover.
		g.transform.position = new Vector3(-9, 0, 0);
		Assert.Equal(GangsterStateS.FindingPlayer, Next(g));
		Assert.Equal(GangsterStateS.Fighting, Next(g));
	}

	/// <summary>A round at the level (1: GangsterS, 2: GangsterNew) whose firefight has begun; its fighter.</summary>
	static GameObject FightStarted(int level)
	{
		RoundTests.StartMap(GameMode.SniperMode, 1, level);
		GangsterS.crossFireState = CrossFireState.CrossFire;
		GangsterNew.crossFireState = CrossFireState.CrossFire;
		Sim.Exec("wait 0.2");
		return Alive().First(x => State(x) == GangsterStateS.Fighting);
	}

	static bool HoldsASlot(GameObject g)
	{
		GangsterStateS s = State(g);
		return s == GangsterStateS.Fighting || s == GangsterStateS.Reload || s == GangsterStateS.FindingPlayer;
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void AFighterKilledWhileSearchingFreesItsSlot(int level)
	{
		GameObject f = FightStarted(level);
		f.transform.position = new Vector3(-9, 0, 0);
		Assert.Equal(GangsterStateS.FindingPlayer, Next(f));
		// Killed itself, as a hit that leaves the state as it is.
		f.SendMessage("Killed", true);
		Assert.Equal("GangstersDeath", f.tag);
		Sim.Exec("wait 15");
		Assert.Single(Alive(), HoldsASlot);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void AGangsterAHitMakesFightTakesASlotOfItsOwn(int level)
	{
		GameObject f = FightStarted(level);
		GameObject h = Alive().First(g => g != f);
		Wire.Set(Ai(h), "gBlood", 1000f);
		for (int i = 0; i < 20 && State(h) != GangsterStateS.Fighting; i++) h.SendMessage("ApplyDamage", false);
		Assert.Equal(GangsterStateS.Fighting, State(h));
		Wire.Set(Ai(h), "gBlood", 1f);
		h.SendMessage("Killed", false);
		Assert.Equal("GangstersDeath", h.tag);
		// Its death frees its own slot, not the first fighter's: the third gangster keeps waiting.
		Sim.Exec("wait 15");
		Assert.Single(Alive(), HoldsASlot);
	}

	[Theory]
	[InlineData(1, FIGHTING.Stand_ShootFront_AK47)]
	[InlineData(2, FIGHTING.Stand_ShootFront_AK47)]
	[InlineData(1, FIGHTING.RUN_AK47)]
	public void AnEmptyClipReloadsAndTheReloadClipsEndBringsTheFightBack(int level, FIGHTING pose)
	{
		// Level 1 has GangsterS gangsters, level 2 GangsterNew. A running pose has no reload clip.
		RoundTests.StartMap(GameMode.SniperMode, 1, level);
		GameObject g = Alive()[0];
		MonoBehaviour ai = Ai(g);
		GangsterS.crossFireState = CrossFireState.CrossFire;
		GangsterNew.crossFireState = CrossFireState.CrossFire;
		Wire.Set(ai, "gState", GangsterStateS.Fighting);
		Wire.Set(ai, "gFighting", pose);
		Wire.Set(ai, "bulletsPerClip", 1f);
		string log = Sim.Exec("wait 3");
		Assert.Contains(g.name + " reloading", log);
		Assert.Equal(GangsterStateS.Reload, State(g));
		log = Sim.Exec("wait 2.5");
		Assert.Contains(g.name + " reload complete", log);
		Assert.NotEqual(GangsterStateS.Reload, State(g));
		Assert.True((float)Wire.Get(ai, "bulletsPerClip") > 10);
	}

	[Fact]
	public void EnemyShotsLowerTheBloodAndItsEndLosesTheRound()
	{
		Pistol();
		Sim.Exec("hit 1");
		Sim.Exec("wait 10");
		Assert.True(PlayerRManager.player.blood < 100);
		Assert.Equal(PlayerRManager.player.blood / 100f, PlayUI.playUIScript.bloodSlider.value, 3);

		// A shot of about 2.5 takes the last 2 points: the blood stops at 0.
		PlayerRManager.player.setBlood(2);
		Sim.Exec("wait 10");
		Assert.Equal(0, PlayerRManager.player.blood);
		Assert.Equal(GameState.QGAMEOVER, GameR.gameState);
	}

	[Fact]
	public void HigherLevelsMakeTougherGangstersWithinTheirCaps()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		foreach (GameObject g in Alive())
		{
			Assert.Equal(1f, (float)Wire.Get(Ai(g), "defense"));
			Assert.InRange((float)Wire.Get(Ai(g), "attackforce"), 2.5f, 2.7f);
		}

		RoundTests.StartMap(GameMode.SniperMode);
		GangsterManagerS.curSelectLevel = 300;
		GangsterManagerS.gangsterManagerScript.SpawnGangsters(4);
		Sim.Exec("wait 0.1");
		foreach (GameObject g in Alive().Skip(3))
		{
			Assert.InRange((float)Wire.Get(Ai(g), "defense"), 0.2f, 1.1f);
			Assert.InRange((float)Wire.Get(Ai(g), "attackforce"), 5f, 45f);
			Assert.InRange((float)Wire.Get(Ai(g), "hitPlayRandom"), 0.45f, 0.8f);
		}
	}

	/// <summary>A sniper round switched to the pistol (the sub gun), drawn and loaded.</summary>
	static void Pistol()
	{
		RoundTests.StartMap(GameMode.SniperMode);
		Sim.Exec("click PlayUI.PlayBtnResponse SwitchBtn");
		Sim.Exec("wait 1.1");
	}

	static MonoBehaviour Ai(GameObject g)
	{
		GangsterS s = g.GetComponent<GangsterS>();
		return s != null ? s : g.GetComponent<GangsterNew>();
	}
}
