/// <summary>
/// Traffic light colour of a road.
/// </summary>
public enum RedGreedLigEnum
{
	Red=0,
	Greed=1
}
