// Stand-in for NGUI's UIProgressBar (Tasharen NGUI): a value in 0..1 and the delegates to run when
// it changes. Setting `value` from code does not fire onChange; the host runs
// EventDelegate.Execute(onChange) when it plays a user's drag.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	[SerializeField] float mValue = 1f;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}
