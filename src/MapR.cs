/*
 * Describes one map and keeps its unlocked flag and per-level star ranks in saved preferences
 * under keys built from the sprite name. setActive writes through to storage at once and initMap
 * reads the flag back, so the sprite name must be set before either is called.
 */
using System;
using UnityEngine;

public class MapR:UnityEngine.Object
{
	public string name;
	public string spriteName;
	public int index;
	public int price;
	public int playerPosCount;
	/// <summary>
	/// MapManagerR replaces this with one of its own arrays, so maps handed the same array see each
	/// other's changes.
	/// </summary>
	public bool[] posPlayerAtUp=new bool[]{false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false,false};
	public bool active;
	public GameObject pref;
	
	
	
	public const string MapLv="M.lv";
	public const string MapActive="M.active";
	public const string MapRank="M.rank";
	
	public string getName()//getName
	{
		return name;
	}
	
	public void setName(string name)//setName
	{
		this.name=name;
	}
	
	public string getSpriteName()//getSpriteName
	{
		return spriteName;
	}
	
	public void setSpriteName(string spriteName)//setSpriteName
	{
		this.spriteName=spriteName;
	}
	
	public int getIndex()//getIndex
	{
		return index;
	}
	
	public void setIndex(int index)//setIndex
	{
		this.index=index;
	}
	
	public int getPrice()//getPrice
	{
		return price;
	}
	
	public void setPrice(int price)//setPrice
	{
		this.price=price;
	}
	
	public bool isActive()//isActive
	{
		return this.active;
	}
	//setactive
	public void setActive(bool active)
	{
		this.active=active;
		PreviewLabs.PlayerPrefs.SetBool(MapActive+spriteName,active);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	//getPref
	public GameObject getPref()
	{
		return pref;
	}
	//setPref
	public void setPref(GameObject go)
	{
		pref=go;
	}
	
	public void setMapRank(int level,int stars)
	{
		// The key joins prefix, sprite name and level as text; e.g. sprite map1 and level 3 give
		// M.rankmap13. getMapRank reads 0 for levels never saved.
		PreviewLabs.PlayerPrefs.SetInt(MapRank+spriteName+level,stars);
		PreviewLabs.PlayerPrefs.Flush();
	}
	
	public int getMapRank(int level)
	{
		return PreviewLabs.PlayerPrefs.GetInt(MapRank+spriteName+level,0);
	}
	
	public void initMap()
	{
		active=PreviewLabs.PlayerPrefs.GetBool(MapActive+spriteName,false);
	}
}
