// Stand-in for NGUI's UIBasicSprite (Tasharen NGUI): the sprite base; only the fill amount (0..1) of a
// filled sprite, e.g. a cool-down overlay.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	[SerializeField] float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}
