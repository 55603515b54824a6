/// <summary>
/// init and Idle are one value, 0, the start value of a gangster's gState.
/// </summary>
public enum GangsterStateS
{
	init=0,
	Idle=0,
	ReadyFight=1,
	Hide=2,
	Fighting=3,
	Reload=4,
	Die=5,
	FindingPlayer=6
}
