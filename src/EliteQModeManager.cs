using UnityEngine;

/// <summary>
/// Elite mode: wave after wave with no kill target and no time limit; the HUD shows the kills. It
/// ends only when the player's blood runs out.
/// </summary>
public class EliteQModeManager:MonoBehaviour
{
	public static EliteQModeManager eliteQModeManager;
	/// <summary>
	/// The enemies count their kills in GangsterManagerS; the HUD reads them from here.
	/// </summary>
	public static int killedCount{get{return GangsterManagerS.gCountKilled_DefaultMode;}}
	
	void Awake()
	{
		eliteQModeManager=this;
	}
	
	/// <summary>
	/// Played at the sniper level picked last (level 1 if none).
	/// </summary>
	public void CreateQGAndZ()
	{
		if(GangsterManagerS.curSelectLevel<1)
		{
			GangsterManagerS.curSelectLevel=1;
		}
		GangsterManagerS.gangsterManagerScript.StartRound(int.MaxValue);
	}
}
