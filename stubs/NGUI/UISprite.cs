// Stand-in for NGUI's UISprite (Tasharen NGUI): a sprite named `spriteName` from an `atlas`.
public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;
}
