/// <summary>
/// Game modes. The names are part of saved keys ("mode.active"+mode), so they must not change.
/// </summary>
public enum GameMode
{
	SniperMode,
	KnifeMode,
	ZombieMode,
	CompetitiveMode,
	EliteMode,
	BreakBomb,
	HostageRescue
}
