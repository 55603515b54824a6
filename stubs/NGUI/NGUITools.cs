// Stand-in for NGUI's NGUITools (Tasharen NGUI): only RandomRange, a random int between min and max
// with both ends included (drawn from UnityEngine.Random, so runs stay repeatable).
public static class NGUITools
{
	public static int RandomRange(int min, int max)
	{
		if (min >= max) return min;
		return UnityEngine.Random.Range(min, max + 1);
	}
}
