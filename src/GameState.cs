/// <summary>
/// Screen and play states. GAMEPLAY is the one in-game state; PLAY and Playing are its other names.
/// </summary>
public enum GameState
{
	MENU,
	MAP,
	WEAPON,
	SHOP,
	DEFENSE,
	SET,
	LEVEL,
	LEVELINFO,
	PROGRESS,
	GAMEPLAY,
	PAUSE,
	QGAMEOVER,
	EXIT,
	RATE,
	SHOP2,
	SETTING,
	PLAY=GAMEPLAY,
	Playing=GAMEPLAY
}
