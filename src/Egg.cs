using UnityEngine;

/// <summary>
/// The thrown decoy. While it is out bHasEgg is true and no other decoy is thrown; it lives liveTime
/// seconds (set by PlayUI when it is thrown) and then goes.
/// </summary>
public class Egg:MonoBehaviour
{
	public static bool bHasEgg=false;
	public static float liveTime=10;
	float startTime;
	
	void Start()
	{
		bHasEgg=true;
		startTime=Time.time;
	}
	
	void Update()
	{
		// liveTime is read each frame, because PlayUI sets it just after the decoy is made.
		if(Time.time-startTime>=liveTime)
		{
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// Also runs when the round clears the "Egg" objects or the scene is left, so a new decoy can
	/// be thrown next time.
	/// </summary>
	void OnDestroy()
	{
		bHasEgg=false;
	}
}
