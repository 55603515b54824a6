using UnityEngine;

/// <summary>
/// Toast: shows a text on its label for showTime seconds, then hides it; the text is also logged.
/// </summary>
public class ShowMessage : MonoBehaviour
{
	public static ShowMessage msg;
	public UILabel label;
	public float showTime=2f;
	float hideTime;
	
	void Awake()
	{
		msg=this;
		label.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// A new message replaces the one shown and restarts the timer.
	/// </summary>
	public void showMsg(string text)
	{
		Debug.Log(text);
		label.text=text;
		label.gameObject.SetActive(true);
		hideTime=Time.time+showTime;
	}
	
	void Update()
	{
		if(label.gameObject.activeSelf&&Time.time>=hideTime)
		{
			label.gameObject.SetActive(false);
		}
	}
}
