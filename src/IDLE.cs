/// <summary>
/// Idle poses; None (0) means not chosen yet. Shotgun poses are 1..4, AK47 poses 5..8.
/// </summary>
public enum IDLE
{
	None=0,
	Walk_Free=1,
	Idle_Stand1=2,
	Idle_Stand2_ShotGun=3,
	RUN_ShotGun=4,
	Walk_Free_AK47=5,
	Idle_Stand12=6,
	RUN_AK47=7,
	Walk_Free2=8
}
