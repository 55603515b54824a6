/// <summary>
/// Holds the one PlayerR; GameR.Awake creates it, so it is null before that.
/// </summary>
public class PlayerRManager
{
	public static PlayerR player=null;
	
	public static PlayerR GetPlayer()
	{
		return player;
	}
}
