/// <summary>
/// Zombie-mode numbers by level (levels count from 1); the kill reward is used by every mode.
/// </summary>
public static class NumericalZombieModeManager
{
	/// <summary>
	/// Coins for a kill: 10 plus 5 per hit the enemy took, e.g. 3 hits give 25.
	/// </summary>
	public static int rewardCoins(int hits)
	{
		return 10+5*hits;
	}
	
	/// <summary>
	/// Coins to raise the defence to the given level: 500 per level.
	/// </summary>
	public static int needCoinsUpgrade(int level)
	{
		return 500*level;
	}
	
	/// <summary>
	/// Extra health in zombie mode: 10 per player level plus 5 per zombie level.
	/// </summary>
	public static int getPlayerDefense(int playerLevel,int zombieLevel)
	{
		return 10*playerLevel+5*zombieLevel;
	}
	
	/// <summary>
	/// Normal zombies: 5 plus 2 per level.
	/// </summary>
	public static int getEnemyCountUnBoss(int level)
	{
		return 5+2*level;
	}
	
	/// <summary>
	/// One medium boss every 3 levels.
	/// </summary>
	public static int getEnemyCountMediumBoss(int level)
	{
		return level/3;
	}
	
	/// <summary>
	/// One boss every 5 levels.
	/// </summary>
	public static int getEnemyCountBoss(int level)
	{
		return level/5;
	}
}
