using UnityEngine;

/// <summary>
/// Elite mode: wave after wave with no kill target and no time limit; the HUD shows the kills. It
/// ends only when the player's blood runs out.
/// </summary>
public class EliteQModeManager:MonoBehaviour
{
	public static EliteQModeManager eliteQModeManager;
	public static int killedCount=0;
	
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
		killedCount=0;
		GangsterManagerS.gangsterManagerScript.ResetRound(int.MaxValue);
		GangsterManagerS.gangsterManagerScript.makeGangstersWaveDefaultMode();
	}
	
	/// <summary>
	/// The gangsters count their kills in GangsterManagerS; the HUD reads them from here.
	/// </summary>
	void Update()
	{
		killedCount=GangsterManagerS.gCountKilled_DefaultMode;
	}
}
