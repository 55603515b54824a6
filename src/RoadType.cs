/// <summary>
/// The two roads of a crossing; scenes store the number.
/// </summary>
public enum RoadType
{
	H=0,
	V=1
}
