using UnityEngine;

/// <summary>
/// Zombie mode: the level's zombies, medium bosses and bosses (NumericalZombieModeManager) must all
/// be killed, with no time limit. The map scenes hold one enemy kind, the gangster prefabs, so they
/// stand in for all three and come in waves.
/// </summary>
public class ZombieQModeManager:MonoBehaviour
{
	public static ZombieQModeManager zombieQModeManager;
	public static int curSelectLevel=1;
	public static int zombiesCount=0;
	public static int mediumBossCount=0;
	public static int bossCount=0;
	/// <summary>
	/// The enemies count their kills in GangsterManagerS; the HUD reads them from here.
	/// </summary>
	public static int killedCount{get{return GangsterManagerS.gCountKilled_DefaultMode;}}
	
	void Awake()
	{
		zombieQModeManager=this;
	}
	
	/// <summary>
	/// The level is the zombie level reached (ModeManagerR); StartGame reads it afterwards for the
	/// defence bonus and the kill-target message.
	/// </summary>
	public void CreateQZombies()
	{
		curSelectLevel=GameR.modeManager.zombieModeLevel;
		GangsterManagerS.curSelectLevel=curSelectLevel;
		zombiesCount=NumericalZombieModeManager.getEnemyCountUnBoss(curSelectLevel);
		mediumBossCount=NumericalZombieModeManager.getEnemyCountMediumBoss(curSelectLevel);
		bossCount=NumericalZombieModeManager.getEnemyCountBoss(curSelectLevel);
		GangsterManagerS.gangsterManagerScript.StartRound(zombiesCount+mediumBossCount+bossCount);
	}
}
