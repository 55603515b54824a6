/// <summary>
/// Owns the items. There is one armour, one pair of gloves and one kind of grenade, so the
/// "current" ones are always these.
/// </summary>
public class PropManagerR
{
	private PropR medical;
	private PropR decoy;
	private PropR grenade;
	private PropR armour;
	private PropR gloves;
	
	public PropManagerR()
	{
		// sprite name (save key), price, power, count at first start
		medical=new PropR("medkit",50,40,3);
		decoy=new PropR("decoy",100,20,2);
		grenade=new PropR("grenade",150,5,0);
		grenade.stock=GameR.weaponManager.GetWeapon((int)GUNS.G_POWER);
		armour=new PropR("armour",1000,50,0);
		gloves=new PropR("gloves",800,30,0);
	}
	
	public PropR getMedical()
	{
		return medical;
	}
	
	/// <summary>
	/// The map scene sets the decoy's pref, the object thrown by PlayUI.
	/// </summary>
	public PropR getDecoy()
	{
		return decoy;
	}
	
	public PropR getCurSelectedGrenades()
	{
		return grenade;
	}
	
	public PropR getCurSelectedArmor()
	{
		return armour;
	}
	
	public int getCurSelectedArmorCount()
	{
		return armour.count;
	}
	
	public PropR getCurSelectedGloves()
	{
		return gloves;
	}
	
	public int getCurSelectedGlovesCount()
	{
		return gloves.count;
	}
}
