/// <summary>
/// Reload poses; None (0) is the cleared value.
/// </summary>
public enum RELOAD
{
	None=0,
	Run_Reload_AK47=1,
	Run_Reload_ShotGun=2,
	Stand_Reload_AK47=3,
	Stand_Reload_ShotGun=4,
	Crouch_Reload_AK47=5,
	Crouch_Reload_ShotGun=6
}
