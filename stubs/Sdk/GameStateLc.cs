// Stand-in for garvolix.GameStateLc, the SDK's list of game screens GameManager reports.
namespace garvolix
{
	public enum GameStateLc
	{
		MENU,
		GAMEPLAY,
		PAUSE,
		GAMEOVER,
		EXIT,
		MORE,
	}
}
