/*
 * Tracks the current game mode, which modes have been bought, and per-map level and star progress,
 * all backed by saved preferences. Knife and sniper unlocks are cached in fields loaded by
 * initMode. Level and star values are read and written straight from storage, under keys that
 * include the map's name. Setting the zombie level also unlocks maps as thresholds are passed.
 * CreateModeRoles hands round setup to the manager for curMode and is called from
 * GameManagerR.StartGame.
 */
using UnityEngine;
public class ModeManagerR
{
	public GameMode curMode=GameMode.SniperMode;
	private int zombieModeLeveltmp=1;
	public int zombieModeLevel
	{
		// The field keeps the value minus 8943 and the getter adds it back, so a read returns what
		// was last set; e.g. setting 12 stores -8931 and reads 12. The raw initial 1 would read as
		// 8944, but the constructor overwrites it through initMode.
		set{zombieModeLeveltmp=value-8943;}
		get{return zombieModeLeveltmp+8943;}
	}
	private bool sniperModeActive;
	private bool knifeModeActive;
	public const string ModeActive="mode.active";
	public const string ZombieModeLevel="ZombieModeLevel";
	public const string ZombieModeStars="ZombieModeStars";
	public const string BombBreakModeLevel="BombBreakModeLevel";
	public const string HostageRescueModeLevel="HostageRescueModeLevel";
	public const string SniperModeLevel="SniperModeLevel";
	public const string BombBreakModeStars="BombBreakModeStars";
	public const string HostageRescueModeStars="HostageRescueModeStars";
	public const string SniperModeStars="SniperModeLevelStars";
	
	public ModeManagerR()
	{
		initMode();
	}
	
	public void setCurMode(GameMode gm){curMode=gm;}
	public GameMode getCurMode(){return curMode;}
	/// <summary>
	/// Only knife and sniper have a price; other modes cost 0, and getModeActive likewise reports
	/// false for them.
	/// </summary>
	public int getModePrice(GameMode gm)
	{
		switch(gm)
		{
			case GameMode.KnifeMode:
				return 20000;
			case GameMode.SniperMode:
				return 18000;
		}
		return 0;
	}
	
	public bool getModeActive(GameMode gm)
	{
		switch(gm)
		{
			case GameMode.KnifeMode:
				return knifeModeActive;
			case GameMode.SniperMode:
				return sniperModeActive;
		}
		return false;
	}
	
	public void setModeActive(GameMode gm)
	{
		switch(gm)
		{
			case GameMode.KnifeMode:
				knifeModeActive=true;
				break;
			case GameMode.SniperMode:
				sniperModeActive=true;
				break;
		}
		// The key joins the prefix with the enum name, e.g. mode.activeKnifeMode, matching what
		// initMode reads. Other modes are saved too, but initMode reads back only these two.
		PreviewLabs.PlayerPrefs.SetBool(ModeActive+gm,true);
		PreviewLabs.PlayerPrefs.Flush();
	}
	//SetZombieModeLevel
	public void SetZombieModeLevel(int zml)
	{
		zombieModeLevel=zml;
		// The raw level is saved before the map checks. The thresholds are cumulative, so level 25
		// unlocks list entries 1 and 2, and each map is written only if it is not already active.
		PreviewLabs.PlayerPrefs.SetInt(ZombieModeLevel,zml);
		PreviewLabs.PlayerPrefs.Flush();
		
		if(zombieModeLevel>=10)
		{
			MapR map=GameR.mapManager.GetMapByIndex(1);
			if(!map.active)
			{
				map.setActive(true);
			}
		}
		if(zombieModeLevel>=20)
		{
			MapR map=GameR.mapManager.GetMapByIndex(2);
			if(!map.active)
			{
				map.setActive(true);
			}
		}
		if(zombieModeLevel>=30)
		{
			MapR map=GameR.mapManager.GetMapByIndex(3);
			if(!map.active)
			{
				map.setActive(true);
			}
		}
		if(zombieModeLevel>=40)
		{
			MapR map=GameR.mapManager.GetMapByIndex(4);
			if(!map.active)
			{
				map.setActive(true);
			}
		}
		
	}
	//setStars
	public void setStars(GameMode gameMode,int mapIndex,int level,int stars)
	{
		switch(gameMode)
		{
			// Only bomb and hostage modes store stars; other modes are ignored. The key is prefix,
			// map name and level, e.g. map index 1 and level 3 give BombBreakModeStarsArab3.
			case GameMode.BreakBomb:
				PreviewLabs.PlayerPrefs.SetInt(BombBreakModeStars+GameR.mapManager.GetMapByIndex(mapIndex).name+level,stars);
				PreviewLabs.PlayerPrefs.Flush();
				break;
			case GameMode.HostageRescue:
				PreviewLabs.PlayerPrefs.SetInt(HostageRescueModeStars+GameR.mapManager.GetMapByIndex(mapIndex).name+level,stars);
				PreviewLabs.PlayerPrefs.Flush();
				break;
		}
	}
	//getStars
	public int getStars(GameMode gameMode,int mapIndex,int level)
	{
		switch(gameMode)
		{
			// Unsaved entries and all other modes read 0.
			case GameMode.BreakBomb:
				return PreviewLabs.PlayerPrefs.GetInt(BombBreakModeStars+GameR.mapManager.GetMapByIndex(mapIndex).name+level,0);
			case GameMode.HostageRescue:
				return PreviewLabs.PlayerPrefs.GetInt(HostageRescueModeStars+GameR.mapManager.GetMapByIndex(mapIndex).name+level,0);
		}
		return 0;
	}
	
	
	public void initMode()
	{
		knifeModeActive=PreviewLabs.PlayerPrefs.GetBool(ModeActive+GameMode.KnifeMode,false);
		sniperModeActive=PreviewLabs.PlayerPrefs.GetBool(ModeActive+GameMode.SniperMode,false);
		
		zombieModeLevel=PreviewLabs.PlayerPrefs.GetInt(ZombieModeLevel,1);
	}
	
	public int getBombBreakModeLevel(int mapindex)
	{
		// Levels read as 1 when nothing is saved. The level setters below do not call Flush,
		// unlike setStars and setModeActive.
		return PreviewLabs.PlayerPrefs.GetInt(BombBreakModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,1);
	}
	public int getSniperModeLevel(int mapindex)
	{
		return PreviewLabs.PlayerPrefs.GetInt(SniperModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,1);
	}
	public void setBombBreakModeLevel(int mapindex,int level)
	{
		PreviewLabs.PlayerPrefs.SetInt(BombBreakModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,level);
	}
	//getHostageRescueModeLevel
	public int getHostageRescueModeLevel(int mapindex)
	{
		return PreviewLabs.PlayerPrefs.GetInt(HostageRescueModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,1);
	}
	//setHostageRescueModeLevel
	public void setHostageRescueModeLevel(int mapindex,int level)
	{
		PreviewLabs.PlayerPrefs.SetInt(HostageRescueModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,level);
	}
	public void setSniperModeLevel(int mapindex,int level)
	{
		PreviewLabs.PlayerPrefs.SetInt(SniperModeLevel+GameR.mapManager.GetMapByIndex(mapindex).name,level);
	}
	
	public void CreateModeRoles()
	{
		// StartGame calls this after the tag sweeps and before EquipeCurSelectedGun. Knife mode
		// first sets the player's gun to the selected secondary weapon, then spawns gangsters.
		// Modes without a case here spawn nothing.
		switch(curMode)
		{
			case GameMode.ZombieMode:
				ZombieQModeManager.zombieQModeManager.CreateQZombies();
				break;
			case GameMode.CompetitiveMode:
				GangsterQModeManager.gangsterQModeManager.CreateQGangsters();
				break;
			case GameMode.KnifeMode:
				PlayerRManager.player.setCurSelectedGun(GameR.weaponManager.getCurSelectedSubGun());
				GangsterQModeManager.gangsterQModeManager.CreateQGangsters();
				break;
			case GameMode.EliteMode:
				EliteQModeManager.eliteQModeManager.CreateQGAndZ();
				break;
			case GameMode.HostageRescue:
				HostageRescueModeManager.hostageRescueModeManager.CreateQGangsters();
				break;
			case GameMode.BreakBomb:
				BreakBombModeManager.breakBombModeManager.CreateQGangsters();
				break;
			case GameMode.SniperMode:
				GangsterManagerS.gangsterManagerScript.makeGangsters();
				break;
		}
	}
}
