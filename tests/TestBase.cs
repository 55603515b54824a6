using UnityEngine;
using Xunit;

// The game keeps its state in statics, as Unity scripts do, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A clean start for each test: no objects, no saved prefs, and none of the managers GameR builds.
/// </summary>
public static class TestBase
{
	public static void Fresh()
	{
		PreviewLabs.PlayerPrefs.DeleteAll();
		NewProcess();
	}

	/// <summary>
	/// A new run of the program on the saved prefs file: the prefs are read back from the file.
	/// </summary>
	public static void Restart(string ui)
	{
		typeof(PreviewLabs.PlayerPrefs).GetField("values", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
		NewProcess();
		Sim.Start(ui);
	}

	/// <summary>No objects, and the statics a new process starts with.</summary>
	static void NewProcess()
	{
		Host.Reset();
		GameR.mapManager=null;
		GameR.weaponManager=null;
		GameR.propManager=null;
		GameR.modeManager=null;
		GameR.gameManager=null;
		GameR.gameState=GameState.MENU;
		GameR.bSound=true;
		PlayerRManager.player=null;
		Menu.bStarted=false;
		MenuFps1.bStarted=false;
		UIItemSlot.heldItem=null;
		BtnClick.enableClick=true;
		FireBtnClick.bPressedFireBtn=false;
		GangsterManagerS.curSelectLevel=-1;
		BreakBombModeManager.curSelectLevel=1;
		HostageRescueModeManager.curSelectLevel=1;
		ZombieQModeManager.curSelectLevel=1;
		GangsterQModeManager.eCount=5;
		GangsterQModeManager.ai=50;
		GameManager.bTestMode=false;
		Ads.ads=null;
		Ads.bRemoveAds=false;
		Ads.bAdShowing=false;
		AdsFromResume.preTime=0;
		AdsFromResume.bShowAdsFromResume=true;
		AdsFromResume.bLeft=false;
	}
}
