// Stand-in for InvEquipment of NGUI's inventory example (Tasharen NGUI): what a character wears, one
// item per InvBaseItem.Slot. An item only goes into the slot its template names.
using UnityEngine;

public class InvEquipment : MonoBehaviour
{
	InvGameItem[] mItems = new InvGameItem[(int)InvBaseItem.Slot._LastDoNotUse];

	/// <summary>
	/// Puts the item into its template's slot and returns what was there (null if it was empty).
	/// An item that fits no slot is handed back unchanged.
	/// </summary>
	public InvGameItem Equip(InvGameItem item)
	{
		if (item == null || item.baseItem == null) return item;
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>
	/// Sets the slot to item (null empties it) and returns the previous item. If the slot is not a
	/// real slot or the item belongs to another slot, nothing changes and the item is handed back.
	/// </summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (slot <= InvBaseItem.Slot.None || slot >= InvBaseItem.Slot._LastDoNotUse) return item;
		if (item != null && (item.baseItem == null || item.baseItem.slot != slot)) return item;
		InvGameItem prev = mItems[(int)slot];
		mItems[(int)slot] = item;
		return prev;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		if (slot <= InvBaseItem.Slot.None || slot >= InvBaseItem.Slot._LastDoNotUse) return null;
		return mItems[(int)slot];
	}
}
