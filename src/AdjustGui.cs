using UnityEngine;

/// <summary>
/// Scale of the screen against the width the GUI was laid out for; GameManagerR multiplies the arm
/// length by it. The stand-in's screen is the layout's own size, so the scale is 1.
/// </summary>
public class AdjustGui:MonoBehaviour
{
	public static float xScale=1;
}
