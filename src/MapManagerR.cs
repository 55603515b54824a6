/*
 * Builds a fixed list of five maps at construction, each reading its unlocked flag from saved
 * preferences, and tracks which one is current. The maps sit in an untyped ArrayList and are cast
 * back to MapR on each read. GetMapByIndex takes a zero-based list index, while curMapIndex is
 * one-based, so GetCurMap reads element curMapIndex-1.
 */
using System.Collections;
using UnityEngine;
public class MapManagerR
{
	public ArrayList maps=new ArrayList();

	public MapR curUnlockMap;
	
	/// <summary>
	/// The initial 3 is replaced by 2 at the end of InitMaps, which the constructor runs, so a new
	/// manager starts on the second list entry.
	/// </summary>
	private int curMapIndex1=3;
	public int curMapIndex
	{
		set{curMapIndex1=value;}
		get{return curMapIndex1;}
	}
	
	private GameResR gameRes;
	public bool[] posPlayerAtUpMap1=new bool[20];
	
	public bool[] posPlayerAtUpMap2=new bool[20];
	
	public bool[] posPlayerAtUpMap3=new bool[20];
	
	public bool[] posPlayerAtUpMap4=new bool[20];
	
	public bool[] posPlayerMoveMap1=new bool[20];
	
	public bool[] posPlayerMoveMap2=new bool[20];
	
	public bool[] posPlayerMoveMap3=new bool[20];
	
	public bool[] posPlayerMoveMap4=new bool[20];
	
	
	
	public int[] mapMaping=new int[]{9,10,7,8,5,6,11,12,13,14};
	
	public MapManagerR()
	{
		InitMaps();
	}
	
	public void SetCurMapIndex(int cmi)
	{
		curMapIndex=cmi;
	}
	
	public int GetCurMapIndex()
	{
		return curMapIndex;
	}
	
	public MapR GetCurMap()
	{
		return (MapR)maps[curMapIndex-1];
	}
	
	public MapR GetMapByIndex(int index)
	{
		return (MapR)maps[index];
	}
	//InitMaps
	public void InitMaps()
	{
		MapR map=new MapR();
		map.setName("Middle East");
		map.setIndex(0);
		map.setPrice(20000);
		map.setSpriteName("map1");
		map.playerPosCount=8;
		// setActive comes after setSpriteName because the saved key includes the sprite name, and
		// since it writes true, the initMap read that follows returns true.
		map.setActive(true);
		map.posPlayerAtUp=posPlayerAtUpMap1;
		map.initMap();
		
		maps.Add(map);
		
		map=new MapR();
		map.setName("Arab");
		map.setIndex(1);
		map.setPrice(20000);
		map.setSpriteName("map2");
		map.playerPosCount=10;
		map.setActive(true);
		map.posPlayerAtUp=posPlayerAtUpMap2;
		map.initMap();
		
		maps.Add(map);
		
		map=new MapR();
		map.setName("Civilian Area");
		map.setIndex(2);
		map.setPrice(20000);
		map.setSpriteName("map3");
		map.playerPosCount=10;
		map.setActive(true);
		map.posPlayerAtUp=posPlayerAtUpMap3;
		map.initMap();
		
		maps.Add(map);
		
		map=new MapR();
		map.setName("Square Town");
		map.setIndex(3);
		map.setPrice(21000);
		map.setSpriteName("map4");
		map.playerPosCount=8;
		map.setActive(true);
		map.posPlayerAtUp=posPlayerAtUpMap4;
		map.initMap();
		
		maps.Add(map);
		
		// The fifth map shares the second map's spawn flags and is not unlocked here.
		map=new MapR();
		map.setName("map5");
		map.setIndex(4);
		map.setPrice(22000);
		map.setSpriteName("map3t");
		map.playerPosCount=8;
		map.posPlayerAtUp=posPlayerAtUpMap2;
		map.initMap();
		
		maps.Add(map);
		
		curMapIndex=2;
	}
	
	public void CreateMap()
	{
	}
	
	
	//clear
	public void ClearAllMaps()
	{
		GameObject[] maps=GameObject.FindGameObjectsWithTag("MAP");
		foreach(GameObject go in maps)
		{
			GameObject.Destroy(go.gameObject);
		}
	}
	
	public void SetCurUnlockMap(MapR map)
	{
		curUnlockMap=map;
	}
	
	public void UnlockAllMaps()
	{
		for(int i=0;i<maps.Count;i++)
		{
			((MapR)maps[i]).setActive(true);
		}
	}
	
	public void setMapsRref(GameObject[] mapsO)
	{
		// Prefabs are assigned by position; if mapsO holds more than five entries, the list lookup
		// throws.
		for(int i=0;i<mapsO.Length;i++)
		{
			((MapR)maps[i]).setPref(mapsO[i]);
		}
	}
	
	public int getZombieModeMap(int level)
	{
		// The level is wrapped over the ten table entries and shifted up by one; e.g. level 12
		// gives m=1, entry 10, result 11, and level 1 gives 10. A level of 0 gives a negative
		// remainder and an out-of-range index.
		int  m=(level-1)%10;
		return mapMaping[m]+1;
	}
}
