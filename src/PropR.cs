using UnityEngine;

/// <summary>
/// One item (medkit, decoy, grenade, armour, gloves): price, power and a count saved under a key
/// built from the sprite name, like WeaponR's clips.
/// </summary>
public class PropR
{
	public string spriteName;
	public int count;
	public int price;
	/// <summary>
	/// What the item gives: health for a medkit or armour, cooldown seconds for a decoy or grenade,
	/// arm length for gloves.
	/// </summary>
	public int power;
	public GameObject pref;
	/// <summary>
	/// The grenade's stock is gun 8's clips and bullets (what the HUD shows and the weapon throws),
	/// so its count is read from and written to that WeaponR.
	/// </summary>
	public WeaponR stock;
	
	public const string PropCount="Prop.count";
	
	/// <summary>
	/// initCount is taken only when no count is saved yet; a saved count is loaded instead.
	/// </summary>
	public PropR(string spriteName,int price,int power,int initCount)
	{
		this.spriteName=spriteName;
		this.price=price;
		this.power=power;
		setCount(initCount,true);
		initProp();
	}
	
	public int getCount()
	{
		if(stock!=null)
		{
			return stock.getClips()*stock.getBulletsPerClip()+stock.getBullets();
		}
		return count;
	}
	
	/// <summary>
	/// With binit true the value is taken only when no saved key exists, so saved progress is never
	/// overwritten.
	/// </summary>
	public void setCount(int count,bool binit=false)
	{
		if(stock!=null)
		{
			stock.setClips((count-stock.getBullets())/stock.getBulletsPerClip(),binit);
		}
		else if(binit)
		{
			if(!PreviewLabs.PlayerPrefs.HasKey(PropCount+spriteName))
			{
				this.count=count;
				PreviewLabs.PlayerPrefs.SetInt(PropCount+spriteName,count);
				PreviewLabs.PlayerPrefs.Flush();
			}
		}
		else
		{
			this.count=count;
			PreviewLabs.PlayerPrefs.SetInt(PropCount+spriteName,count);
			PreviewLabs.PlayerPrefs.Flush();
		}
	}
	
	public int getPrice()
	{
		return price;
	}
	
	public int getPower()
	{
		return power;
	}
	
	public void initProp()
	{
		count=PreviewLabs.PlayerPrefs.GetInt(PropCount+spriteName,0);
	}
}
