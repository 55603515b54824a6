using UnityEngine;

/// <summary>
/// Exit dialog of the menu scene; showing it sets the EXIT state.
/// </summary>
public class Exit : MonoBehaviour
{
	public static Exit exitScript;
	public GameObject exitObj;
	
	void Awake()
	{
		exitScript=this;
	}
	
	public void ShowExit(bool bShow)
	{
		if(bShow)
		{
			GameR.SetGameState(GameState.EXIT);
			exitObj.SetActive(true);
		}
	}
}
