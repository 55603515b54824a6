// Stand-in for NGUI's UISpriteData (Tasharen NGUI): one atlas entry, its name and pixel size.
[System.Serializable]
public class UISpriteData
{
	public string name;
	public int width;
	public int height;
}
