// Stand-in for vp_MuzzleFlash (UFPS asset): a muzzle-flash component. src only holds references to
// it (gangster flash fields), so it has no members here.
using UnityEngine;

public class vp_MuzzleFlash : MonoBehaviour
{
}
