// Stand-in for garvolix.GameLc, the SDK's record of the game's state and package name (written by
// GameManager; the ad service would read them). Plain stand-in: only holds the values.
namespace garvolix
{
	public static class GameLc
	{
		public static GameStateLc gameState = GameStateLc.MENU;
		public static string packageName;
	}
}
