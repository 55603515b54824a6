using UnityEngine;

/// <summary>
/// Bomb mode (Fps1 store): the level's gangsters come in waves and must all be killed within the
/// time limit. The level also sets the bombs to defuse, which the HUD shows beside
/// hasBreakedBombCount; nothing in the map scenes defuses one, so that stays 0.
/// </summary>
public class BreakBombModeManager:MonoBehaviour
{
	public static BreakBombModeManager breakBombModeManager;
	/// <summary>
	/// 1-based level, picked in the Fps1 store.
	/// </summary>
	public static int curSelectLevel=1;
	public static int gangstersCount=0;
	/// <summary>
	/// The enemies count their kills in GangsterManagerS; the HUD reads them from here.
	/// </summary>
	public static int killedCount{get{return GangsterManagerS.gCountKilled_DefaultMode;}}
	public static int needBreakBombCount=0;
	public static int hasBreakedBombCount=0;
	public static float playTime=0;
	public static float timeLimit=0;
	
	void Awake()
	{
		breakBombModeManager=this;
	}
	
	/// <summary>
	/// The gangsters scale with GangsterManagerS.curSelectLevel and use its point group, so it takes
	/// this mode's level. The time is 15 s per gangster plus 60 s.
	/// </summary>
	public void CreateQGangsters()
	{
		GangsterManagerS.curSelectLevel=curSelectLevel;
		gangstersCount=NumericalBreakBombModeManager.getGangstersCount(curSelectLevel);
		needBreakBombCount=NumericalBreakBombModeManager.getNeedBreakBombCount(curSelectLevel);
		hasBreakedBombCount=0;
		timeLimit=60+15*gangstersCount;
		playTime=Time.time;
		GangsterManagerS.gangsterManagerScript.StartRound(gangstersCount);
		PlayUI.playUIScript.StartShowTime();
	}
}
