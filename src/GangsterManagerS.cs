using UnityEngine;

/// <summary>
/// Spawner of the sniper mode (the default): a level asks for a number of kills in a time limit, and
/// the gangsters come in waves at the level's free points. The other modes' managers start their
/// rounds through it, since the gangsters count their kills here and call the next wave from here.
/// </summary>
public class GangsterManagerS:MonoBehaviour
{
	public static GangsterManagerS gangsterManagerScript;
	/// <summary>
	/// 1-based sniper level; -1 means none was picked, and the map's reached level is played.
	/// </summary>
	public static int curSelectLevel=-1;
	public static int gCountKilled_DefaultMode=0;
	public static int gCountOneLevel_DefaultMode=0;
	public static int headshots=0;
	public static float playTime=0;
	public static float timeLimit=0;
	/// <summary>
	/// The gangster prefabs (GangsterS and GangsterNew kinds). A round has one kind, taken in turn
	/// by level: each kind shares its firefight state only among its own, so one hit must wake
	/// every gangster of the round.
	/// </summary>
	public GameObject[] gangsterPrefabs;
	/// <summary>
	/// Most gangsters out at once; a wave is smaller when fewer kills are left to make.
	/// </summary>
	public int waveSize=3;
	GameObject roundPrefab;
	
	void Awake()
	{
		gangsterManagerScript=this;
	}
	
	/// <summary>
	/// Level n asks for 3+n kills, with 15 s per kill plus 60 s.
	/// </summary>
	public void makeGangsters()
	{
		if(curSelectLevel<1)
		{
			curSelectLevel=GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex-1);
		}
		StartRound(3+curSelectLevel);
		timeLimit=60+15*gCountOneLevel_DefaultMode;
		playTime=Time.time;
		PlayUI.playUIScript.StartShowTime();
	}
	
	/// <summary>
	/// Called by the last gangster of a wave to die while kills are still missing.
	/// </summary>
	public void makeGangstersWaveDefaultMode()
	{
		int left=gCountOneLevel_DefaultMode-gCountKilled_DefaultMode;
		SpawnGangsters(left<waveSize?left:waveSize);
	}
	
	/// <summary>
	/// The gangsters keep their counters, point lists and firefight state in statics that outlive
	/// the last round: all are cleared here, so the new gangsters look up this map's points and
	/// start calm. Then a round of quota kills begins, at GangsterManagerS.curSelectLevel, with its
	/// first wave.
	/// </summary>
	public void StartRound(int quota)
	{
		GangsterS.ResetGangster();
		GangsterNew.ResetGangster();
		GangsterS.gangsterPoints=null;
		GangsterS.hidePoints=null;
		GangsterNew.gangsterPoints=null;
		GangsterNew.hidePoints=null;
		GangsterS.crossFireState=CrossFireState.Normal;
		GangsterNew.crossFireState=CrossFireState.Init;
		gCountKilled_DefaultMode=0;
		headshots=0;
		gCountOneLevel_DefaultMode=quota;
		roundPrefab=gangsterPrefabs[(curSelectLevel-1)%gangsterPrefabs.Length];
		makeGangstersWaveDefaultMode();
	}
	
	/// <summary>
	/// The points are the children of FreePoint in the level's point group, as the gangsters find
	/// them: Map(map)/Pos((level-1) % the map's player positions). Spawns go round the points.
	/// </summary>
	public void SpawnGangsters(int count)
	{
		int posCount=GameR.mapManager.GetMapByIndex(GameR.mapManager.GetCurMapIndex()-1).playerPosCount;
		Transform freePoint=GameObject.FindGameObjectWithTag("GenerateGangstersPoints").transform.Find("Map"+GameR.mapManager.curMapIndex).Find("Pos"+(curSelectLevel-1)%posCount).Find("FreePoint");
		// The first entry is FreePoint itself.
		Transform[] points=freePoint.GetComponentsInChildren<Transform>();
		for(int i=0;i<count;i++)
		{
			Transform p=points.Length>1?points[1+i%(points.Length-1)]:points[0];
			Instantiate(roundPrefab,p.position,p.rotation);
		}
		Debug.Log("Gangsters spawned: "+count+" (kills "+gCountKilled_DefaultMode+"/"+gCountOneLevel_DefaultMode+")");
	}
}
