/*
 * Adds a coin amount given as text to the player's coins; text that does not parse as an int
 * leaves the coins unchanged.
 */
using UnityEngine;

public class Purchase : MonoBehaviour {

    public void PayItemByAds(string coins)
    {
        try
        {
            PlayerRManager.player.setCoins(PlayerRManager.player.coins + int.Parse(coins));
        }
        catch (System.Exception)
        {
            
        }


    }
    public void PayItem(string payitem)
    {
       
    }
}
