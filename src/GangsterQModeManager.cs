using UnityEngine;

/// <summary>
/// Competitive and knife modes: eCount gangsters (set in the Fps1 store), all to be killed, no time
/// limit. The AI setting (0..100) is the level the gangsters are made at: 1 at 0, 11 at 100.
/// </summary>
public class GangsterQModeManager:MonoBehaviour
{
	public static GangsterQModeManager gangsterQModeManager;
	public static int ai=50;
	public static int eCount=5;
	public static int gangstersCount=0;
	/// <summary>
	/// The enemies count their kills in GangsterManagerS; the HUD reads them from here.
	/// </summary>
	public static int killedCount{get{return GangsterManagerS.gCountKilled_DefaultMode;}}
	
	void Awake()
	{
		gangsterQModeManager=this;
	}
	
	public void CreateQGangsters()
	{
		GangsterManagerS.curSelectLevel=1+ai/10;
		gangstersCount=eCount;
		GangsterManagerS.gangsterManagerScript.StartRound(gangstersCount);
	}
}
