using UnityEngine;

/// <summary>
/// The player's arm reach, set by GameManagerR.StartGame from the gloves' power (or 20) times
/// AdjustGui.xScale.
/// </summary>
public class ArmR:MonoBehaviour
{
	public static float lSize=20;
}
