using UnityEngine;

/// <summary>
/// Exit dialog of the menu scene; hiding it restores the state it was opened from.
/// </summary>
public class Exit : MonoBehaviour
{
	public static Exit exitScript;
	public GameObject exitObj;
	GameState preState;
	
	void Awake()
	{
		exitScript=this;
	}
	
	public void ShowExit(bool bShow)
	{
		if(bShow)
		{
			preState=GameR.gameState;
			GameR.SetGameState(GameState.EXIT);
			exitObj.SetActive(true);
		}
		else
		{
			exitObj.SetActive(false);
			GameR.SetGameState(preState);
		}
	}
}
