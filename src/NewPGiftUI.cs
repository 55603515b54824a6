using UnityEngine;

/// <summary>
/// The HUD's new-player gift panel, opened by the NewGift button; Close hides it.
/// </summary>
public class NewPGiftUI:MonoBehaviour
{
	public static NewPGiftUI newpGiftUIScript;
	public GameObject giftPanel;
	
	void Awake()
	{
		newpGiftUIScript=this;
		giftPanel.SetActive(false);
	}
	
	public void ShowNewPGiftUI(bool bShow)
	{
		giftPanel.SetActive(bShow);
		Debug.Log("NewPGiftUI "+bShow);
	}
	
	public void NewPGiftBtnResponse()
	{
		if("Close".Equals(BtnClick.btnname))
		{
			ShowNewPGiftUI(false);
		}
	}
}
