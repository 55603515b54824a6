/*
 * Checks the menu example's ad, purchase, rating and coin hooks, each test on a fresh host driven
 * through Sim commands. Logged swaps Debug.onLog for a buffer so the traces of native calls can be
 * asserted on.
 */
using System;
using System.Text;
using garvolix;
using UnityEngine;
using Xunit;

public class AdsTests
{
	/// <summary>
	/// The previous log sink is restored in finally, so a throwing action does not leave later
	/// tests writing into this buffer.
	/// </summary>
	static string Logged(Action a)
	{
		StringBuilder sb=new StringBuilder();
		Action<string> prev=Debug.onLog;
		Debug.onLog=s => sb.AppendLine(s);
		try { a(); }
		finally { Debug.onLog=prev; }
		return sb.ToString();
	}

	[Fact]
	public void ResumeShowsAnAdAtMostOnceEveryTwoSeconds()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		// The first resume comes 3 s after start, outside the two-second window, so it shows an
		// ad; the one right after does not, yet still reaches OnApplicationPause:False; after wait
		// 2 an ad shows again.
		Sim.Exec("wait 3");
		Sim.Exec("pause");
		Assert.Contains("ShowFullAds", Sim.Exec("resume"));
		Sim.Exec("pause");
		string again=Sim.Exec("resume");
		Assert.DoesNotContain("ShowFullAds", again);
		Assert.Contains("OnApplicationPause:False", again);
		Sim.Exec("wait 2");
		Sim.Exec("pause");
		Assert.Contains("ShowFullAds", Sim.Exec("resume"));
	}

	[Fact]
	public void PurchasesStayUnpaidOnBothBranches()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		bool paid=false;
		// Neither the logged call, the subscription nor the test-mode call runs the callback, so
		// paid stays false.
		string device=Logged(() => GameManager.OpenPay("coins1", () => paid=true));
		Assert.Contains("unpaid", device);
		GameManager.OpenPaySub("vip", () => paid=true);
		GameManager.SetTestMode(true);
		GameManager.OpenPay("coins1", () => paid=true);
		Assert.False(paid);
	}

	[Fact]
	public void TestModeSkipsNativeCallsButRunsTheActions()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		Assert.Contains("RateGame", Logged(GameManager.RateGame));
		Assert.False(AdsFromResume.bShowAdsFromResume);
		GameManager.SetTestMode(true);
		bool ran=false;
		// In test mode RateGame logs nothing, yet LoadGame still runs its action and puts GameLc
		// in GAMEPLAY.
		string log=Logged(() => { GameManager.RateGame(); GameManager.ShareOther(); GameManager.LoadGame(() => ran=true); });
		Assert.True(ran);
		Assert.Equal(GameStateLc.GAMEPLAY, GameLc.gameState);
		Assert.DoesNotContain("RateGame", log);
		Assert.DoesNotContain("ShowFullAds", log);
	}

	[Fact]
	public void CoinsFromTheSdkIgnoreBadInput()
	{
		TestBase.Fresh();
		Sim.Start("menu");
		int coins=PlayerRManager.player.coins;
		Assert.Contains("Got 500 Coins.", Sim.Exec("send GameR.AddCoins 500"));
		Assert.Equal(coins+500, PlayerRManager.player.coins);
		// Bad text is reported and leaves coins alone; PayItemByAds with abc adds nothing and with
		// 300 adds 300, so the total ends 800 above the start.
		Assert.Contains("not in a correct format", Sim.Exec("send GameR.AddCoins abc"));
		Sim.Exec("send Purchase.PayItemByAds abc");
		Sim.Exec("send Purchase.PayItemByAds 300");
		Assert.Equal(coins+800, PlayerRManager.player.coins);
	}
}
