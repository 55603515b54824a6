/// <summary>
/// GangsterNew compares the game state with this value as an int, so it is GAMEPLAY's value.
/// </summary>
public enum GameStateS
{
	gGameState_Play=(int)GameState.GAMEPLAY
}
