// Stand-in for NGUI's UISlider (Tasharen NGUI): a progress bar the user drags; `sliderValue` is the
// old name of the same `value`.
public class UISlider : UIProgressBar
{
	[System.Obsolete("Use 'value' instead")]
	public float sliderValue
	{
		get { return value; }
		set { this.value = value; }
	}
}
