/*
 * Sets up and tears down one round of play. StartGame first sweeps tagged scene objects left from
 * the previous round through ClearAll, ClearEffect and ClearMap. It then asks the static managers
 * on GameR to build the map, spawn the current mode's roles and equip the selected gun. Last, it
 * sets the player's blood and arm size from the selected armor, gloves and mode. Those GameR
 * managers are only created in GameR.Awake, so that must have run first, or the calls here hit
 * null references.
 */
using UnityEngine;
public class GameManagerR
{
    public bool bGameOver, bWin;
    public GameObject gui;
	public static int rewardCoins=0;
    public const string YDSTR="YDSTR";
	public int ydcount;
	
	public GameManagerR()
	{
		ydcount=PreviewLabs.PlayerPrefs.GetInt(YDSTR,0);	
	}
	
	public void AddYDCount()
	{
		ydcount++;
		// Once the in-memory count reaches 8 the value is no longer written, so storage stops at 7
		// while ydcount keeps rising for this session; e.g. a saved 7 loads, one call makes it 8
		// and returns without saving.
		if(ydcount>=8)
		{
			return;	
		}
		PreviewLabs.PlayerPrefs.SetInt(YDSTR,ydcount);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void StartGame()
	{
		rewardCoins=0;
		// The sweeps take their tag searches before anything new exists, so the map and roles
		// created below are not among the objects destroyed.
		ClearAll();
		ClearEffect();
		ClearMap();

		
		GameR.mapManager.CreateMap();
		GameR.modeManager.CreateModeRoles();
		GameR.weaponManager.EquipeCurSelectedGun();
	    Debug.Log("GameR.weaponManager.getCurSelectedGun:"+GameR.weaponManager.getCurSelectedGun());

		PlayerR player=PlayerRManager.GetPlayer();
		// Base blood is 100, raised by the selected armor's power when at least one armor is
		// owned; e.g. armor power 50 gives 150.
		if(GameR.propManager.getCurSelectedArmorCount()>0)
		{
			player.setBlood(100+GameR.propManager.getCurSelectedArmor().getPower());
		}
		else
		{
			player.setBlood(100);
		}
		
		if(GameR.propManager.getCurSelectedGlovesCount()>0)
		{
			PropR gloves=GameR.propManager.getCurSelectedGloves();
			ArmR.lSize=gloves.power*AdjustGui.xScale;
		}
		else
		{
			ArmR.lSize=20*AdjustGui.xScale;
		}
		
		// Zombie mode adds a defense bonus on top of the armor-based blood, then shows needKill
		// with '$' replaced by the sum of boss, ordinary and medium-boss counts for the selected
		// level.
		if(GameR.modeManager.curMode==GameMode.ZombieMode)
		{
			player.setBlood(player.blood+NumericalZombieModeManager.getPlayerDefense(player.level,ZombieQModeManager.curSelectLevel));	
			ShowMessage.msg.showMsg(GameStringR.needKill.Replace("$",string.Empty+(NumericalZombieModeManager.getEnemyCountBoss(ZombieQModeManager.curSelectLevel)+NumericalZombieModeManager.getEnemyCountUnBoss(ZombieQModeManager.curSelectLevel)+NumericalZombieModeManager.getEnemyCountMediumBoss(ZombieQModeManager.curSelectLevel))));
		}
		Debug.Log("player blood:"+player.blood);
		bGameOver=false;
		PlayUI.playUIScript.ShowPlay(true);
		Debug.Log("player.curSelectedGun"+player.curSelectedGun);
		Debug.Log("player.curSelectedMainGun"+player.curSelectedMainGun);
	    Debug.Log("player.curSelectedSubGun"+player.curSelectedSubGun);
	}
	public void ClearEffect()
	{
		// Unity's Destroy takes effect at the end of the frame, so these objects still exist for
		// the rest of the current frame.
		GameObject[] gangstersDeaths=GameObject.FindGameObjectsWithTag("EF");
		foreach(GameObject go in gangstersDeaths)
		{
             GameObject.Destroy(go.gameObject);
		}
		
		gangstersDeaths=GameObject.FindGameObjectsWithTag("Egg");
		foreach(GameObject go in gangstersDeaths)
		{
             GameObject.Destroy(go.gameObject);
		}
	}
	
	public void ClearMap()
	{
		GameObject[] gangstersDeaths=GameObject.FindGameObjectsWithTag("MAP");
		foreach(GameObject go in gangstersDeaths)
		{
             GameObject.Destroy(go.gameObject);
		}
	}
	
	public void ClearAll()
	{
		GameObject[] gangstersDeaths=GameObject.FindGameObjectsWithTag("GangstersDeath");//GangstersDeath
		foreach(GameObject go in gangstersDeaths)
		{
             GameObject.Destroy(go.gameObject);
		}
		//Gangsters
		GameObject[] gangsters=GameObject.FindGameObjectsWithTag("Gangsters");
		foreach(GameObject go in gangsters)
		{
			GameObject.Destroy(go.gameObject);
		}
		
		GameObject[] medical=GameObject.FindGameObjectsWithTag("Medical");
		foreach(GameObject go in medical)
		{
			GameObject.Destroy(go.gameObject);
		}
		
		GameObject[] zombies=GameObject.FindGameObjectsWithTag("Zombie");//Zombie
		foreach (GameObject go in zombies)
		{
			GameObject.Destroy(go);
		}
		
		GameObject[] zombieDeath=GameObject.FindGameObjectsWithTag("ZombieDeath");//ZombieDeath
		foreach (GameObject go in zombieDeath)
		{
			GameObject.Destroy(go);
		}
			
	}
	
	public void SetPlayerPosition()
	{
		// The level from GangsterManagerS is made zero-based and wrapped by the current map's
		// playerPosCount to pick a spawn child; e.g. level 11 on a map with 8 positions gives
		// index 10 and PlayerPos2. The Map child is named with the one-based current index, while
		// the count comes from the list entry at that index minus one.
		int index=GangsterManagerS.curSelectLevel-1;
		
		Transform pos=GameObject.FindGameObjectWithTag("PlayerPosition").transform.Find("Map"+GameR.mapManager.GetCurMapIndex()).transform.Find("PlayerPos"+(index%GameR.mapManager.GetMapByIndex(GameR.mapManager.GetCurMapIndex()-1).playerPosCount)).transform;
		Debug.Log("PlayerPos"+(index%GameR.mapManager.GetMapByIndex(GameR.mapManager.GetCurMapIndex()-1).playerPosCount));
		GameObject PlayerPos=GameObject.FindGameObjectWithTag("PlayerPosition").transform.Find("Map"+GameR.mapManager.GetCurMapIndex()).Find("PlayerPos"+(index%GameR.mapManager.GetMapByIndex(GameR.mapManager.GetCurMapIndex()-1).playerPosCount)).gameObject;
		
		Transform FPSCamera=GameObject.FindGameObjectWithTag("FPSCamera").transform;
		Transform Player=GameObject.FindGameObjectWithTag("Player").transform;
		
		// The player body takes the spawn position, but only the FPS camera takes its rotation.
		Player.position=PlayerPos.transform.position;
		FPSCamera.rotation=PlayerPos.transform.rotation;
	}
	
	public void SetbGameOver(bool bOver){bGameOver=bOver;}
	public void SetbWin(bool bWin){this.bWin=bWin;}
    public static string keyFragment="QG";
}
