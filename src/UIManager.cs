using UnityEngine;

/// <summary>
/// Coroutine host for the menu animations and the flags of the panels' slide animations; a flag
/// is true when that panel is not sliding, so all start true.
/// </summary>
public class UIManager : MonoBehaviour
{
	public static UIManager Instance;
	public bool menuComplete=true;
	public bool storeComplete=true;
	public bool weaponComplete=true;
	public bool mapComplete=true;
	public bool setComplete=true;
	public bool defneseComplete=true;
	public bool shopComplete=true;
	
	void Awake()
	{
		Instance=this;
	}
}
