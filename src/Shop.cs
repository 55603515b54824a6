/// <summary>
/// Buys with the player's coins.
/// </summary>
public static class Shop
{
	/// <summary>
	/// Takes count*unitPrice coins and returns count when the player has them; otherwise takes
	/// nothing, shows the no-coins message and returns 0.
	/// </summary>
	public static int Buy(int count,int unitPrice)
	{
		int cost=count*unitPrice;
		if(PlayerRManager.player.coins>=cost)
		{
			PlayerRManager.player.setCoins(PlayerRManager.player.coins-cost);
			return count;
		}
		ShowMessage.msg.showMsg(GameStringR.noCoins);
		return 0;
	}
}
