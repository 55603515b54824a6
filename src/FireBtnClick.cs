using UnityEngine;

/// <summary>
/// On the HUD's fire button: bPressedFireBtn is true while the button is held, and PlayUI then
/// refreshes its display every frame.
/// </summary>
public class FireBtnClick:MonoBehaviour
{
	public static bool bPressedFireBtn=false;
	
	/// <summary>
	/// NGUI sends OnPress(true) when the button goes down and OnPress(false) when it is released.
	/// </summary>
	void OnPress(bool isPressed)
	{
		bPressedFireBtn=isPressed;
	}
}
