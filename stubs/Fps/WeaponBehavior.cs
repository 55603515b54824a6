// Stand-in for WeaponBehavior (Realistic FPS Prefab asset, customised by the game): the script on each
// weapon object of PlayerWeapons.weaponOrder. Only what the game touches: the visible mesh (hidden
// while scoped), the zoom field of view, its ammo taken from the game's WeaponR, and the messages
// WeaponAnimR sends upward (setShoot when an animation ends, InsertshellSound during a shotgun reload).
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
	public GameObject weaponMesh;
	public float zoomFOV = 60;

	/// <summary>Clips in reserve and bullets, as last taken from the current WeaponR.</summary>
	public int clips;
	public int bullets;

	/// <summary>Whether the weapon may fire again (set by WeaponAnimR through setShoot).</summary>
	public bool canShoot = true;

	/// <summary>Takes clips and bullets of the currently selected WeaponR (e.g. after clips were bought).</summary>
	public void SetAmmo()
	{
		WeaponR wp = GameR.weaponManager.GetCurSelectWeapon();
		if (wp == null) return;
		clips = wp.getClips();
		bullets = wp.getBullets();
	}

	public void setShoot(bool b)
	{
		canShoot = b;
	}

	public void InsertshellSound()
	{
		Debug.Log("InsertshellSound");
	}
}
