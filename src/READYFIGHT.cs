/// <summary>
/// Ready-to-fight poses; None (0) means not chosen yet. AK47 poses are 1..3, shotgun poses 4..6.
/// </summary>
public enum READYFIGHT
{
	None=0,
	Idle_Crouch_AK47=1,
	Idle_Stand_AK47=2,
	Hide_Stand_Idle_AK47=3,
	Idle_Crouch_ShotGun=4,
	Idle_Stand_ShotGun=5,
	Hide_Stand_Idle_ShotGun=6
}
