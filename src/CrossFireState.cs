/// <summary>
/// Init and Normal are one value, 0: the start value of the gangsters' static field.
/// </summary>
public enum CrossFireState
{
	Init=0,
	Normal=0,
	CrossFire=1
}
