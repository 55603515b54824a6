using UnityEngine;

/// <summary>
/// The map scene's prefabs: the bullet tracer the gangsters fire at the player and the decoy the
/// player throws.
/// </summary>
public class GameResR:MonoBehaviour
{
	public Transform lineEf;
	public GameObject egg;
}
