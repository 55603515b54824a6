// Stand-in for UIItemSlot of NGUI's inventory example (Tasharen NGUI): a clickable slot showing one
// item. The player has one item "in hand" (heldItem, shared by all slots). A click swaps hand and
// slot through Replace: the held item (or nothing) goes in, the slot's old item comes into the hand;
// a slot that refuses the item hands it back, so the hand keeps it.
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>The item the player is carrying between slots (null: empty hand).</summary>
	public static InvGameItem heldItem;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	public void OnClick()
	{
		if (heldItem == null && observedItem == null) return;
		heldItem = Replace(heldItem);
	}
}
