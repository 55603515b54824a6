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
		_LastDoNotUse,
	}

	int mBaseItemID;
	InvBaseItem mBaseItem;

	public Quality quality = Quality.Sturdy;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem bi)
	{
		mBaseItemID = id;
		mBaseItem = bi;
	}

	/// <summary>The id the item was made with.</summary>
	public int baseItemID { get { return mBaseItemID; } }

	/// <summary>The template the item was made from.</summary>
	public InvBaseItem baseItem { get { return mBaseItem; } }
}
