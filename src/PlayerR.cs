using UnityEngine;

/// <summary>
/// The saved player: coins, health, level, defence, the selected guns and the competitive wins per
/// map. initPlayer loads them from PlayerPrefs; each setter saves and flushes at once.
/// </summary>
public class PlayerR
{
	public int coins;
	public int blood;
	public int level;
	public int defense;
	public int deflevel;
	public int curSelectedGun;
	public int curSelectedMainGun;
	public int curSelectedSubGun;
	/// <summary>
	/// Competitive wins of the map last passed to getCTJ.
	/// </summary>
	public int CWin;
	public GameObject playerController;
	public PlayerRManager playerManager;
	
	public const string PlayerCoins="P.coins";
	public const string PlayerBlood="P.blood";
	public const string PlayerLevel="P.level";
	public const string PlayerDefense="P.defense";
	public const string PlayerDefLevel="P.deflevel";
	public const string PlayerCurGun="P.curGun";
	public const string PlayerMainGun="P.mainGun";
	public const string PlayerSubGun="P.subGun";
	public const string PlayerPlayedGame="P.playedGame";
	/// <summary>
	/// Followed by the 1-based map number, e.g. "P.ctj"+"3".
	/// </summary>
	public const string PlayerCTJ="P.ctj";
	
	private bool isPlayedGame;
	public bool IsPlayedGame
	{
		get
		{
			return isPlayedGame;
		}
		set
		{
			isPlayedGame=value;
			PreviewLabs.PlayerPrefs.SetBool(PlayerPlayedGame,value);
			PreviewLabs.PlayerPrefs.Flush();
		}
	}
	
	/// <summary>
	/// The defaults are the first-start values. The main gun 1 (a sniper) and the sub gun 4 (the
	/// pistol) are among the guns WeaponManagerR makes active on every start; the current gun
	/// starts as the main gun.
	/// </summary>
	public void initPlayer()
	{
		coins=PreviewLabs.PlayerPrefs.GetInt(PlayerCoins,3000);
		blood=PreviewLabs.PlayerPrefs.GetInt(PlayerBlood,100);
		level=PreviewLabs.PlayerPrefs.GetInt(PlayerLevel,1);
		defense=PreviewLabs.PlayerPrefs.GetInt(PlayerDefense,0);
		deflevel=PreviewLabs.PlayerPrefs.GetInt(PlayerDefLevel,0);
		curSelectedMainGun=PreviewLabs.PlayerPrefs.GetInt(PlayerMainGun,1);
		curSelectedSubGun=PreviewLabs.PlayerPrefs.GetInt(PlayerSubGun,4);
		curSelectedGun=PreviewLabs.PlayerPrefs.GetInt(PlayerCurGun,curSelectedMainGun);
		isPlayedGame=PreviewLabs.PlayerPrefs.GetBool(PlayerPlayedGame,false);
	}
	
	public void setCoins(int coins)
	{
		this.coins=coins;
		PreviewLabs.PlayerPrefs.SetInt(PlayerCoins,coins);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// Not clamped: armour lifts health above 100, and callers cap it themselves.
	/// </summary>
	public void setBlood(int blood)
	{
		this.blood=blood;
		PreviewLabs.PlayerPrefs.SetInt(PlayerBlood,blood);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setDefense(int defense)
	{
		this.defense=defense;
		PreviewLabs.PlayerPrefs.SetInt(PlayerDefense,defense);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setDefLevel(int deflevel)
	{
		this.deflevel=deflevel;
		PreviewLabs.PlayerPrefs.SetInt(PlayerDefLevel,deflevel);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setCurSelectedGun(int gun)
	{
		curSelectedGun=gun;
		PreviewLabs.PlayerPrefs.SetInt(PlayerCurGun,gun);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setCurSelectedMainGun(int gun)
	{
		curSelectedMainGun=gun;
		PreviewLabs.PlayerPrefs.SetInt(PlayerMainGun,gun);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public void setCurSelectedSubGun(int gun)
	{
		curSelectedSubGun=gun;
		PreviewLabs.PlayerPrefs.SetInt(PlayerSubGun,gun);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	/// <summary>
	/// Loads the competitive wins of map n (1-based) into CWin.
	/// </summary>
	public void getCTJ(int map)
	{
		CWin=PreviewLabs.PlayerPrefs.GetInt(PlayerCTJ+map,0);
	}
	
	/// <summary>
	/// Saves the competitive wins of map n (1-based) and leaves them in CWin.
	/// </summary>
	public void setCTJ(int map,int wins)
	{
		CWin=wins;
		PreviewLabs.PlayerPrefs.SetInt(PlayerCTJ+map,wins);
		PreviewLabs.PlayerPrefs.Flush();
	}
}
