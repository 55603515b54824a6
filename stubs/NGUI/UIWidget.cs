// Stand-in for NGUI's UIWidget (Tasharen NGUI): the base of labels and sprites. Only what src reaches
// through UILabel/UISprite: a tint colour and a pixel size. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	/// <summary>The widget's size in its own space: (width, height).</summary>
	public Vector2 localSize
	{
		get { return new Vector2(width, height); }
	}
}
