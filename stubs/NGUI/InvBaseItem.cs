// Stand-in for InvBaseItem of NGUI's inventory example (Tasharen NGUI): an item template in an
// InvDatabase: its id within that database, name, the equipment slot it fits and its level range.
[System.Serializable]
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
		Boots,
		_LastDoNotUse,
	}

	public int id16;
	public string name;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
}
