// Stand-in for CameraKick (Realistic FPS Prefab asset), the main camera's recoil script. src only
// reads `weaponObj`: the object carrying PlayerWeapons (the weapon holder).
using UnityEngine;

public class CameraKick : MonoBehaviour
{
	public GameObject weaponObj;
}
