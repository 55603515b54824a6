using UnityEngine;

/// <summary>
/// On a button: a click remembers the button's name in btnname and calls the target's response
/// method, which reads btnname. Code that must not be interrupted sets enableClick to false; it
/// comes back true 0.3 s of game time later.
/// </summary>
public class BtnClick:MonoBehaviour
{
	public static string btnname=string.Empty;
	public static bool enableClick=true;
	private const float enableDelay=0.3f;
	/// <summary>
	/// Time.time when enableClick was first seen false, or -1 while it is true.
	/// </summary>
	private static float disabledAt=-1;
	
	public GameObject target;
	public string functionName;
	
	void Update()
	{
		CheckEnableClick();
	}
	
	public void OnClick()
	{
		CheckEnableClick();
		if(!enableClick)
		{
			return;
		}
		btnname=gameObject.name;
		target.SendMessage(functionName);
	}
	
	private static void CheckEnableClick()
	{
		if(enableClick)
		{
			disabledAt=-1;
			return;
		}
		if(disabledAt<0)
		{
			disabledAt=Time.time;
		}
		else if(Time.time-disabledAt>=enableDelay)
		{
			enableClick=true;
			disabledAt=-1;
		}
	}
}
