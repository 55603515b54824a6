using UnityEngine;

/// <summary>
/// Hit feedback on the HUD: the coins a kill paid, the health bar of the enemy last hit, and the
/// headshot banner. Each shows for showTime seconds after its last call, and is logged.
/// </summary>
public class QDT:MonoBehaviour
{
	public static QDT qdt;
	public UILabel coinsLabel;
	public UISlider enemyBlood;
	public GameObject headShot;
	public float showTime=1.5f;
	float coinsHideTime;
	float bloodHideTime;
	float headShotHideTime;
	
	void Awake()
	{
		qdt=this;
		coinsLabel.gameObject.SetActive(false);
		enemyBlood.gameObject.SetActive(false);
		headShot.SetActive(false);
	}
	
	public void ShowCoins(int coins)
	{
		Debug.Log("QDT coins +"+coins);
		coinsLabel.text="+"+coins;
		coinsLabel.gameObject.SetActive(true);
		coinsHideTime=Time.time+showTime;
	}
	
	/// <summary>
	/// blood is the fraction of health left, 0 to 1; 0 on the kill.
	/// </summary>
	public void showEnemyBlood(float blood)
	{
		Debug.Log("QDT enemy blood "+blood);
		enemyBlood.value=blood;
		enemyBlood.gameObject.SetActive(true);
		bloodHideTime=Time.time+showTime;
	}
	
	public void ShowHeadShot()
	{
		Debug.Log("QDT headshot");
		headShot.SetActive(true);
		headShotHideTime=Time.time+showTime;
	}
	
	void Update()
	{
		if(coinsLabel.gameObject.activeSelf&&Time.time>=coinsHideTime)
		{
			coinsLabel.gameObject.SetActive(false);
		}
		if(enemyBlood.gameObject.activeSelf&&Time.time>=bloodHideTime)
		{
			enemyBlood.gameObject.SetActive(false);
		}
		if(headShot.activeSelf&&Time.time>=headShotHideTime)
		{
			headShot.SetActive(false);
		}
	}
}
