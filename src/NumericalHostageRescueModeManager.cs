/// <summary>
/// Hostage-mode numbers by level (levels count from 1).
/// </summary>
public static class NumericalHostageRescueModeManager
{
	/// <summary>
	/// One hostage, plus one more every 4 levels: levels 1-4 need 1, 5-8 need 2.
	/// </summary>
	public static int getNeedRescueHostageCount(int level)
	{
		return 1+(level-1)/4;
	}
	
	/// <summary>
	/// 5 gangsters plus 2 per level.
	/// </summary>
	public static int getGangstersCount(int level)
	{
		return 5+2*level;
	}
}
