// Stand-in for PlayerWeapons (Realistic FPS Prefab asset, customised by the game): the weapon holder.
// weaponOrder[i] is a weapon object (with WeaponBehavior, and WeaponAnimR on it or below it); the game
// uses index = gun index + 1, and WPS names the item slot (ITEMG: the grenade, gun 8).
// SelectWeapon shows the chosen weapon, hides the others and tells it to draw; the weapon shown at
// the start is drawn too.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerWeapons : MonoBehaviour
{
	public enum WPS
	{
		ITEMG = 9,
	}

	public GameObject[] weaponOrder;

	/// <summary>
	/// Draws the weapon the scene starts with (the one shown) in the next frame, once the round has
	/// set the current gun.
	/// </summary>
	IEnumerator Start()
	{
		yield return null;
		int shown = System.Array.FindIndex(weaponOrder, w => w != null && w.activeSelf);
		if (shown >= 0) yield return SelectWeapon(shown);
	}

	/// <summary>
	/// Switches at once (the coroutine ends on its first step): activates weaponOrder[index],
	/// deactivates the others, then sends "draw" (not required) to the chosen weapon object and to
	/// each object under it that has a WeaponAnimR.
	/// </summary>
	public IEnumerator SelectWeapon(int index)
	{
		if (weaponOrder == null || index < 0 || index >= weaponOrder.Length || weaponOrder[index] == null)
		{
			Debug.LogWarning("SelectWeapon: no weapon at " + index);
			yield break;
		}
		GameObject chosen = weaponOrder[index];
		for (int i = 0; i < weaponOrder.Length; ++i)
		{
			if (i != index && weaponOrder[i] != null) weaponOrder[i].SetActive(false);
		}
		chosen.SetActive(true);

		List<GameObject> receivers = new List<GameObject>();
		receivers.Add(chosen);
		foreach (WeaponAnimR anim in chosen.transform.GetComponentsInChildren<WeaponAnimR>())
		{
			if (!receivers.Contains(anim.gameObject)) receivers.Add(anim.gameObject);
		}
		foreach (GameObject r in receivers)
		{
			r.SendMessage("draw", SendMessageOptions.DontRequireReceiver);
		}
	}
}
