/// <summary>
/// Bomb-mode numbers by level (levels count from 1).
/// </summary>
public static class NumericalBreakBombModeManager
{
	/// <summary>
	/// One bomb, plus one more every 3 levels: levels 1-3 need 1, 4-6 need 2.
	/// </summary>
	public static int getNeedBreakBombCount(int level)
	{
		return 1+(level-1)/3;
	}
	
	/// <summary>
	/// 4 gangsters plus 2 per level.
	/// </summary>
	public static int getGangstersCount(int level)
	{
		return 4+2*level;
	}
}
