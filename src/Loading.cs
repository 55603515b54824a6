using System.Collections;
using UnityEngine;

/// <summary>
/// First-launch loading screen: shown for loadTime seconds, then the store opens on its map tab.
/// </summary>
public class Loading : MonoBehaviour
{
	public static Loading loadScript;
	public GameObject loadingObj;
	public float loadTime=1f;
	
	void Awake()
	{
		loadScript=this;
	}
	
	public void ShowLoading(bool bShow)
	{
		if(bShow)
		{
			Debug.Log("Loading...");
			loadingObj.SetActive(true);
			StartCoroutine(LoadDone());
		}
		else
		{
			loadingObj.SetActive(false);
		}
	}
	
	IEnumerator LoadDone()
	{
		yield return new WaitForSeconds(loadTime);
		ShowLoading(false);
		Store.storeScript.ShowStore(true,GameState.MAP);
	}
}
