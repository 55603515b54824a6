/// <summary>
/// Death poses; None (0) means not chosen yet, the gangsters roll 1..6.
/// </summary>
public enum DIE
{
	None=0,
	Die_Crouch_AK47=1,
	Die_Crouch_ShotGun=2,
	Die_FrontDown=3,
	Die_BackDown=4,
	Die_LeftDown=5,
	Die_RightDown=6
}
