// Stand-in for NGUI's UIButton (Tasharen NGUI): a clickable widget. OnClick (the click, sent by the
// host) makes this button `current`, runs its onClick delegates, then restores `current` (null
// outside a click), so handlers can ask which button was pressed.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	public void OnClick()
	{
		UIButton previous = current;
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
		}
		finally
		{
			current = previous;
		}
	}
}
