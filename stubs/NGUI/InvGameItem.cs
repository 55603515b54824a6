// Stand-in for InvGameItem of NGUI's inventory example (Tasharen NGUI): one concrete item made from an
// InvBaseItem template, with a rolled quality and item level.
[System.Serializable]
public class InvGameItem
{
	public enum Quality
	{
		Broken,
		Cursed,
		Damaged,
		Worn,
		Sturdy,
		Polished,
		Improved,
		Crafted,
		Superior,
		Enchanted,
		Epic,
		Legendary,
	}

	InvBaseItem mBaseItem;

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi)
	{
		mBaseItem = bi;
	}

	/// <summary>The template the item was made from.</summary>
	public InvBaseItem baseItem { get { return mBaseItem; } }
}
