// Stand-in for WeaponBehavior (Realistic FPS Prefab asset, customised by the game): the script on each
// weapon object of PlayerWeapons.weaponOrder. Only what the game touches: the visible mesh (hidden
// while scoped), the zoom field of view, its ammo taken from the game's WeaponR, the messages
// WeaponAnimR sends upward (setShoot when an animation ends, InsertshellSound during a shotgun reload),
// and the customised part that fires and reloads the current WeaponR (see Update).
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

	float lastShotTime = -100;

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

	/// <summary>Sent by PlayerWeapons.SelectWeapon: no shot until the draw clip ends (setShoot).</summary>
	public void draw()
	{
		canShoot = false;
	}

	/// <summary>
	/// Reloads an empty magazine while clips are left, or a part-used one on the HUD's ReloadBtn
	/// (PlayUI.bReload); fires while the fire button is held.
	/// </summary>
	void Update()
	{
		WeaponR wp = GameR.weaponManager.GetCurSelectWeapon();
		PlayUI ui = PlayUI.playUIScript;
		if (wp.getClips() > 0 && (wp.getBullets() <= 0 || (ui.bReload && wp.getBullets() < wp.getBulletsPerClip())))
		{
			wp.setClips(wp.getClips() - 1, false);
			wp.setBullets(wp.getBulletsPerClip(), false);
			canShoot = false;
			gameObject.GetComponentInChildren<WeaponAnimR>().reload();
			SetAmmo();
			ui.updatePlayData();
		}
		ui.bReload = false;
		if (FireBtnClick.bPressedFireBtn)
		{
			Shoot(wp);
		}
	}

	/// <summary>
	/// One shot, at most once per shootingInterval: a bullet, the shoot clip (the grenade's pull-pin
	/// and throw), a ray from the main camera forward whose first gangster takes the damage (a head
	/// shot in the top fifth of its collider), and the sniper's scope drop for the shot.
	/// </summary>
	void Shoot(WeaponR wp)
	{
		if (!canShoot || wp.getBullets() <= 0 || Time.time - lastShotTime < wp.shootingInterval) return;
		lastShotTime = Time.time;
		wp.setBullets(wp.getBullets() - 1, false);
		SetAmmo();
		gameObject.GetComponentInChildren<WeaponAnimR>().shoot1();
		Transform cam = Camera.main.transform;
		RaycastHit hit;
		if (Physics.Raycast(cam.position, cam.forward, out hit, 1000) && hit.collider.gameObject.tag == "Gangsters")
		{
			Bounds b = hit.collider.Box();
			hit.collider.gameObject.SendMessage("ApplyDamage", hit.point.y > b.max.y - 0.2f * (b.max.y - b.min.y));
		}
		PlayUI.playUIScript.ShowWpFromSniper();
	}
}
