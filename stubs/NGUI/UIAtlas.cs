// Stand-in for NGUI's UIAtlas (Tasharen NGUI): a list of named sprites with their pixel sizes.
// The host fills `spriteList`; GetSprite finds one by name (null when there is none).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name)) return null;
		foreach (UISpriteData sd in spriteList)
		{
			if (sd != null && sd.name == name) return sd;
		}
		return null;
	}
}
