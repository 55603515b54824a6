using UnityEngine;

/// <summary>
/// On the HUD's fire button: bPressedFireBtn is true while the button is held, and PlayUI then
/// refreshes its display every frame.
/// </summary>
public class FireBtnClick:MonoBehaviour
{
	public static bool bPressedFireBtn=false;
	
	void Awake()
	{
		// Static, so a press left over from the last round must not carry into this one.
		bPressedFireBtn=false;
	}
	
	/// <summary>
	/// NGUI sends OnPress(true) when the button goes down and OnPress(false) when it is released.
	/// </summary>
	void OnPress(bool isPressed)
	{
		bPressedFireBtn=isPressed;
	}
}
