using UnityEngine;

/// <summary>
/// On the Player object: takes the gangsters' shots (ApplyDamage with the damage) off the player's
/// blood, refreshes the HUD's blood bar, and loses the round when the blood is gone. It is also the
/// player body the decoy is thrown from.
/// </summary>
public class PlayerDamage:MonoBehaviour
{
	void Start()
	{
		PlayerRManager.player.playerController=gameObject;
	}
	
	/// <summary>
	/// Shots after the round ended, or while paused, do nothing. The damage is rounded to whole
	/// blood points and the blood stops at 0.
	/// </summary>
	void ApplyDamage(float damage)
	{
		if(GameR.gameState!=GameState.GAMEPLAY)
		{
			return;
		}
		PlayerR player=PlayerRManager.player;
		int blood=player.blood-(int)(damage+0.5f);
		if(blood<0)
		{
			blood=0;
		}
		player.setBlood(blood);
		Debug.Log("Player hit: -"+damage+", blood "+player.blood);
		PlayUI.playUIScript.updatePlayData();
		if(player.blood<=0)
		{
			GameR.gameManager.SetbGameOver(true);
			GameR.gameManager.SetbWin(false);
			OverUI.overUIScript.ShowGameOver(1);
		}
	}
}
