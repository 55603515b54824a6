using UnityEngine;

public class ToolsR {
    /// Called to calculate the distance between the two control points
    /// 计算两点间距离
	public static float  Distance2Pos (Vector3 pos1 ,Vector3 pos2) {
		// Zeroing y on both copies makes this a horizontal distance; the caller's vectors are
		// unchanged since Vector3 is a struct.
		pos1.y = pos2.y = 0;
		return Vector3.Distance(pos1,pos2);
	}
}
