// Stand-in for the SDK's LogsLc logger (global namespace as src uses it): writes to Debug.Log.
using UnityEngine;

public static class LogsLc
{
	public static void Log(string msg)
	{
		Debug.Log(msg);
	}
}
