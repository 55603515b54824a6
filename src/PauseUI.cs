using UnityEngine;

/// <summary>
/// The pause screen: opened by the HUD's Pause button or Escape while playing. Resume goes back to
/// play and restarts the countdown; Exit leaves for the menu.
/// </summary>
public class PauseUI:MonoBehaviour
{
	public static PauseUI pauseUIScript;
	public GameObject pausePanel;
	float pauseTime;
	
	void Awake()
	{
		pauseUIScript=this;
		pausePanel.SetActive(false);
	}
	
	/// <summary>
	/// Leaving GAMEPLAY stops the gangsters' AI and PlayUI's countdown.
	/// </summary>
	public void ShowQPause()
	{
		GameR.SetGameState(GameState.PAUSE);
		pauseTime=Time.time;
		pausePanel.SetActive(true);
		Debug.Log("Pause");
	}
	
	public void PauseBtnResponse()
	{
		string btnname=BtnClick.btnname;
		if("Exit".Equals(btnname))
		{
			pausePanel.SetActive(false);
			// Coins paid by kills were added to the player without saving them.
			PlayerRManager.player.setCoins(PlayerRManager.player.coins);
			GameR.async=Application.LoadLevelAsync("menu");
		}
		else if("Resume".Equals(btnname))
		{
			pausePanel.SetActive(false);
			// The countdowns measure from their start time, so the time spent paused is added to
			// it and the round keeps the time it had left.
			float paused=Time.time-pauseTime;
			GangsterManagerS.playTime+=paused;
			BreakBombModeManager.playTime+=paused;
			HostageRescueModeManager.playTime+=paused;
			GameR.SetGameState(GameState.GAMEPLAY);
			PlayUI.playUIScript.StartShowTime();
			Debug.Log("Resume");
		}
	}
}
