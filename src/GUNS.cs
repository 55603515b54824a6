/// <summary>
/// Weapon list indices (element order of Resources/Weapons.xml). The names are also the child
/// names of the recommended-weapon sprites under PlayUI's "rightbottom/WpBtn". NULL means no
/// particular weapon.
/// </summary>
public enum GUNS
{
	NULL=-1,
	G_AK47=0,
	G_SNIPER=1,
	G_MG=2,
	G_HEAVYSNIPER=3,
	G_PISTOL=4,
	G_GATLING=5,
	G_MARKSMAN=6,
	G_CARBINE=7,
	G_POWER=8,
	G_REVOLVER=9,
	G_MAGNUM=10,
	G_SMG=11,
	G_COMPACTSMG=12,
	G_BATTLERIFLE=13,
	G_BULLPUP=14,
	G_TACTICAL=15,
	G_LMG=16,
	G_PUMPSHOTGUN=17,
	G_AUTOSHOTGUN=18,
	G_GOLDAK=19
}
