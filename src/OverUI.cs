using UnityEngine;

/// <summary>
/// The end-of-round screen. A win saves the mode's progress: the next level of the map (and the
/// stars of the timed Fps1 modes), or one more competitive win of the map. MenuBtn goes back to the
/// menu.
/// </summary>
public class OverUI:MonoBehaviour
{
	public static OverUI overUIScript;
	public GameObject overPanel;
	public UILabel result;
	public UILabel coins;
	
	void Awake()
	{
		overUIScript=this;
		overPanel.SetActive(false);
	}
	
	/// <summary>
	/// over is 0 for a win and 1 for a loss. A round ends once: a later call (a kill after the
	/// round was lost) is ignored.
	/// </summary>
	public void ShowGameOver(int over)
	{
		if(GameR.gameState==GameState.QGAMEOVER)
		{
			return;
		}
		GameR.SetGameState(GameState.QGAMEOVER);
		PlayUI.playUIScript.ShowPlay(false);
		// Coins paid by kills were added to the player without saving them.
		PlayerRManager.player.setCoins(PlayerRManager.player.coins);
		if(over==0)
		{
			SaveWin();
		}
		result.text=over==0?GameStringR.fWin:"Lose";
		coins.text=GameStringR.fCoins+":"+GameManagerR.rewardCoins;
		overPanel.SetActive(true);
		Debug.Log("Game over: "+result.text+", "+coins.text);
	}
	
	/// <summary>
	/// Winning the highest level reached opens the next one; replaying an older level changes no
	/// level. Stars keep the best result.
	/// </summary>
	void SaveWin()
	{
		ModeManagerR mm=GameR.modeManager;
		int map=GameR.mapManager.curMapIndex-1;
		int level;
		switch(mm.curMode)
		{
			case GameMode.SniperMode:
				level=GangsterManagerS.curSelectLevel;
				if(level>=mm.getSniperModeLevel(map))
				{
					mm.setSniperModeLevel(map,level+1);
				}
				break;
			case GameMode.BreakBomb:
				level=BreakBombModeManager.curSelectLevel;
				if(level>=mm.getBombBreakModeLevel(map))
				{
					mm.setBombBreakModeLevel(map,level+1);
				}
				SaveStars(GameMode.BreakBomb,map,level,BreakBombModeManager.timeLimit,BreakBombModeManager.playTime);
				break;
			case GameMode.HostageRescue:
				level=HostageRescueModeManager.curSelectLevel;
				if(level>=mm.getHostageRescueModeLevel(map))
				{
					mm.setHostageRescueModeLevel(map,level+1);
				}
				SaveStars(GameMode.HostageRescue,map,level,HostageRescueModeManager.timeLimit,HostageRescueModeManager.playTime);
				break;
			case GameMode.ZombieMode:
				if(ZombieQModeManager.curSelectLevel>=mm.zombieModeLevel)
				{
					mm.SetZombieModeLevel(ZombieQModeManager.curSelectLevel+1);
				}
				break;
			case GameMode.CompetitiveMode:
				// The competitive wins are counted per 1-based map number.
				PlayerRManager.player.getCTJ(map+1);
				PlayerRManager.player.setCTJ(map+1,PlayerRManager.player.CWin+1);
				break;
		}
		// ModeManagerR's level setters do not flush.
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// Stars from the time left: half or more gives 3, a quarter or more 2, else 1.
	/// </summary>
	void SaveStars(GameMode mode,int map,int level,float timeLimit,float playTime)
	{
		float left=(timeLimit-(Time.time-playTime))/timeLimit;
		int stars=left>=0.5f?3:(left>=0.25f?2:1);
		if(stars>GameR.modeManager.getStars(mode,map,level))
		{
			GameR.modeManager.setStars(mode,map,level,stars);
		}
	}
	
	public void ResponseQOverBtn()
	{
		if("MenuBtn".Equals(BtnClick.btnname))
		{
			overPanel.SetActive(false);
			GameR.async=Application.LoadLevelAsync("menu");
		}
	}
}
