using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Weapon offer: shows one locked weapon with its price; Buy unlocks and equips it, Close hides
/// the panel (in a map scene it also returns to the HUD the offer was opened from).
/// </summary>
public class WpRecommend : MonoBehaviour
{
	public static WpRecommend wpRecommendScript;
	public GameObject wpRecommendObj;
	public UILabel wpName;
	public UILabel wpPrice;
	public UISprite wpSprite;
	int curGun=(int)GUNS.NULL;
	
	void Awake()
	{
		wpRecommendScript=this;
	}
	
	/// <summary>
	/// GUNS.NULL lets the panel pick a random locked weapon; with none left it stays closed.
	/// </summary>
	public void Show(bool bShow,GUNS gun)
	{
		if(bShow)
		{
			curGun=(gun==GUNS.NULL)?ShowRandowGun():(int)gun;
			if(curGun==(int)GUNS.NULL)
			{
				Debug.Log("No weapon to recommend");
				return;
			}
			WeaponR wp=GameR.weaponManager.GetWeapon(curGun);
			wpName.text=wp.name;
			wpPrice.text=string.Empty+wp.price;
			wpSprite.spriteName=wp.spriteName;
			wpRecommendObj.SetActive(true);
		}
		else
		{
			wpRecommendObj.SetActive(false);
			if(Application.loadedLevel!=0)
			{
				PlayUI.playUIScript.ShowPlay(true);
			}
		}
	}
	
	/// <summary>
	/// Index of a random weapon not yet owned (the grenade excluded), or GUNS.NULL when all are owned.
	/// </summary>
	public int ShowRandowGun()
	{
		List<int> locked=new List<int>();
		foreach(int i in WeaponManagerR.wpAll)
		{
			if(i!=(int)GUNS.G_POWER&&!GameR.weaponManager.GetWeapon(i).active)
			{
				locked.Add(i);
			}
		}
		if(locked.Count==0)
		{
			return (int)GUNS.NULL;
		}
		return locked[Random.Range(0,locked.Count)];
	}
	
	public void WpRecommendBtnResponse()
	{
		string btn=BtnClick.btnname;
		if(btn=="Buy"&&curGun!=(int)GUNS.NULL)
		{
			WeaponR wp=GameR.weaponManager.GetWeapon(curGun);
			if(Shop.Buy(1,wp.price)>0)
			{
				wp.setActive(true,false);
				ShowMessage.msg.showMsg(GameStringR.unlockSuccessGunAndEquiped.Replace("$",wp.name));
				if(Application.loadedLevel==0)
				{
					GameR.weaponManager.EquipeGun(curGun);
					Store.storeScript.UpdateStore();
				}
				else
				{
					PlayUI.playUIScript.SwitchWp((GUNS)curGun);
				}
				Show(false,GUNS.NULL);
			}
		}
		else if(btn=="Close")
		{
			Show(false,GUNS.NULL);
		}
	}
}
