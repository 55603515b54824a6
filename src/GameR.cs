/*
 * Holds global game state as statics: the current GameState, sensitivity and smoothing settings,
 * and one shared instance of each manager. If GameManager.CheckPackage reports false, Awake
 * returns before any manager is made, leaving them all null. Otherwise each manager and the player
 * are created only when missing, so they survive later scene loads.
 */
using UnityEngine;

public class GameR:MonoBehaviour
{
	public static GameState gameState = GameState.MENU;
	public static string keyFragment="U3";
	public static bool bSound=true;
	
	public static float sensitivityValue=0.65f;
	public const string sensitivityStr="sensitivity";
	
	public static float smoothSpeed=0.5f;
	public const string smoothSpeedStr="smoothSpeed";
	
	public static float fov=30;
	public static float fovmin=5;
	public static float fovmax=50;
	
	public static Purchase purchase=null;
	
	public static MapManagerR mapManager=null;
	public static WeaponManagerR weaponManager=null;
	public static PropManagerR propManager=null;
	public static ModeManagerR modeManager=null;
	public static GameManagerR gameManager=null;
	
	public static GameSoundResR gameSoundRes=null;
	public const string packageName="com.critical.strike.shoot.fire.fssc";
	public static System.Collections.Hashtable gameStateHashtable=new System.Collections.Hashtable();
	public static bool bBackGameState=false;
	
	public static void SetGameState(GameState gs)
	{
		gameState=gs;
	}
	
	private void Awake()
	{
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		
		GameManager.SetPackage(packageName);
		GameInterface gi=new GameImp();
		gi.SetInterface(gi);
		if(GameManager.CheckPackage()==false)
		{
			return;
		}
		
		if(mapManager==null)
		{
			mapManager=new MapManagerR();
		}
		if(weaponManager==null)
		{
			weaponManager=new WeaponManagerR();
		}
		if(propManager==null)
		{
			propManager=new PropManagerR();
		}
		if(modeManager==null)
		{
			modeManager=new ModeManagerR();
		}
		if(gameManager==null)
		{
			gameManager=new GameManagerR();
			// The 0.5 defaults replace the field initializers before the saved values are read, so
			// with nothing saved sensitivity becomes 0.5, not 0.65.
			sensitivityValue=0.5f;
			smoothSpeed=0.5f;
			sensitivityValue=PreviewLabs.PlayerPrefs.GetFloat(sensitivityStr,sensitivityValue);
			smoothSpeed=PreviewLabs.PlayerPrefs.GetFloat(smoothSpeedStr,smoothSpeed);	
		}
		
		if(PlayerRManager.player==null)
		{
			PlayerRManager.player=new PlayerR();
			PlayerRManager.player.initPlayer();
			PlayerRManager.player.playerManager=new PlayerRManager();
		}
		
		// An object tagged Games must exist in the scene; without one, the lookup returns null and
		// GetComponent throws.
		gameSoundRes=GameObject.FindGameObjectWithTag("Games").GetComponent<GameSoundResR>();
		
	}
	public static void SetSensitivityValue(float sv)
	{
		sensitivityValue=sv;
		PreviewLabs.PlayerPrefs.SetFloat(sensitivityStr,sv);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public static void SetSmoothSpeed(float ss)
	{
		smoothSpeed=ss;
		PreviewLabs.PlayerPrefs.SetFloat(smoothSpeedStr,ss);
		PreviewLabs.PlayerPrefs.Flush();	
	}
	

	public void AddCoins(string coins)
	{
		// coins must be an integer string, or int.Parse throws. In scene 0 the store view is
		// refreshed, through Store when its script exists and StoreFps1 otherwise.
		int co=int.Parse(coins);
		PlayerRManager.player.setCoins(PlayerRManager.player.coins+co);
		ShowMessage.msg.showMsg("Got "+co+" Coins.");
		if(Application.loadedLevel==0)
		{
			if(Store.storeScript!=null)
				Store.storeScript.UpdateStore();
			else
				StoreFps1.storeScript.updateStoreFps1();
		}
	}
	
	
	public static AsyncOperation async;

}
