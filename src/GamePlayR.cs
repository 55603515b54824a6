using UnityEngine;

/// <summary>
/// Root of a map scene: holds the scene's prefabs and in-game sounds for the other scripts and starts
/// the round once every object of the scene is awake.
/// </summary>
public class GamePlayR:MonoBehaviour
{
	public static GameResR gameRes;
	/// <summary>
	/// The same object as GameSoundResPlayR.gameSoundResPlayR: both sit on this object.
	/// </summary>
	public static GameSoundResPlayR gameSoundResPlay;
	
	void Awake()
	{
		gameRes=GetComponent<GameResR>();
		gameSoundResPlay=GetComponent<GameSoundResPlayR>();
	}
	
	/// <summary>
	/// Start runs after all Awakes, so the managers GameR builds and the singletons of the HUD and
	/// spawners exist. The round is set up before the player is placed, and the hint count rises
	/// last.
	/// </summary>
	void Start()
	{
		GameR.propManager.getDecoy().pref=gameRes.egg;
		GameR.gameManager.StartGame();
		GameR.gameManager.SetPlayerPosition();
		GameR.gameManager.AddYDCount();
	}
}
