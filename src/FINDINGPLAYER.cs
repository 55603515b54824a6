/// <summary>
/// Moves while looking for the player; None (0) means not chosen yet.
/// </summary>
public enum FINDINGPLAYER
{
	None=0,
	Hide_Stand_Walk_ShotGun=1,
	Hide_Stand_Walk_AK47=2,
	RUN_AK47=3,
	RUN_ShotGun=4
}
