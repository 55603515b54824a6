/// <summary>
/// Enemy guns; the gangsters pick Random.Range(0,2), so AK47 is 0 and ShotGun 1.
/// </summary>
public enum GunType
{
	AK47=0,
	ShotGun=1
}
