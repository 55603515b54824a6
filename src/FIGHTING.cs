/// <summary>
/// Fighting poses; None (0) means not chosen yet. The gangsters never roll 1 or 2, so the named
/// poses start at 3.
/// </summary>
public enum FIGHTING
{
	None=0,
	Walk_ShootFront_AK47=3,
	Run_ShootFront_AK47=4,
	RUN_AK47=5,
	Stand_ShootFront_AK47=6,
	Crouch_ShootFront_AK47=7,
	Walk_ShootFront_ShotGun=8,
	Run_ShootFront_ShotGun=9,
	RUN_ShotGun=10,
	Stand_ShootFront_ShotGun=11,
	Crouch_ShootFront_ShotGun=12,
	Walk_ShootUp_Ak47=13,
	Run_ShootUp_AK47=14,
	RUN_AK472=15,
	Stand_ShootUp_AK47=16,
	Crouch_ShootUp_Ak47=17,
	Walk_ShootUp_ShotGun=18,
	Run_ShootUp_ShotGun=19,
	RUN_ShotGun2=20,
	Stand_StootUp_ShotGun=21,
	Crouch_ShootUp_ShotGun=22
}
