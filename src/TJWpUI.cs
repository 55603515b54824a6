using UnityEngine;

/// <summary>
/// The HUD's recommended-weapon panel: shows a weapon with its price; Buy unlocks it (then PlayUI's
/// UnlockWeaponCallback runs), Close hides the panel.
/// </summary>
public class TJWpUI:MonoBehaviour
{
	public static TJWpUI tJWpUIScript;
	public GameObject tjWpPanel;
	public UILabel wpName;
	public UILabel wpPrice;
	int curWp;
	
	void Awake()
	{
		tJWpUIScript=this;
		tjWpPanel.SetActive(false);
	}
	
	public void ShowRecommandWp(int wpIndex)
	{
		curWp=wpIndex;
		WeaponR wp=GameR.weaponManager.GetWeapon(wpIndex);
		wpName.text=wp.name;
		wpPrice.text=string.Empty+wp.price;
		tjWpPanel.SetActive(true);
		Debug.Log("TJWpUI "+wp.name);
	}
	
	public void TJWpBtnResponse()
	{
		string btnname=BtnClick.btnname;
		if("Buy".Equals(btnname))
		{
			WeaponR wp=GameR.weaponManager.GetWeapon(curWp);
			// An owned weapon is not bought again.
			if(wp.active||Shop.Buy(1,wp.price)>0)
			{
				wp.setActive(true,false);
				ShowMessage.msg.showMsg(GameStringR.unlockGunSuccess.Replace("$",wp.name));
				tjWpPanel.SetActive(false);
				PlayUI.playUIScript.UnlockWeaponCallback();
			}
		}
		else if("Close".Equals(btnname))
		{
			tjWpPanel.SetActive(false);
		}
	}
}
