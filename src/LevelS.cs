using UnityEngine;

/// <summary>
/// Level select of the chosen map; a level button "Level3" picks level 3 of the sniper mode, once
/// the map has reached it.
/// </summary>
public class LevelS : MonoBehaviour
{
	public static LevelS levelScript;
	public GameObject levelObj;
	public UILabel mapName;
	public UILabel levelLabel;
	
	void Awake()
	{
		levelScript=this;
	}
	
	/// <summary>
	/// Opening clears the pick (-1), so Store's Play falls back to the map's reached level.
	/// </summary>
	public void ShowLevelS(bool bShow)
	{
		if(bShow)
		{
			GameR.SetGameState(GameState.LEVEL);
			GangsterManagerS.curSelectLevel=-1;
			mapName.text=GameR.mapManager.GetCurMap().name;
			levelLabel.text="Level "+GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex-1);
			levelObj.SetActive(true);
		}
		else
		{
			levelObj.SetActive(false);
		}
	}
	
	public void LevelBtnResponse()
	{
		string btn=BtnClick.btnname;
		if(btn=="Back")
		{
			ShowLevelS(false);
			Store.storeScript.ShowStore(true,GameState.MAP);
		}
		else if(btn.StartsWith("Level"))
		{
			int level=int.Parse(btn.Replace("Level",string.Empty));
			if(level<=GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex-1))
			{
				GangsterManagerS.curSelectLevel=level;
				levelLabel.text="Level "+level;
			}
		}
	}
}
