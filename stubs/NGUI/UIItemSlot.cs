// Stand-in for UIItemSlot of NGUI's inventory example (Tasharen NGUI): a clickable slot showing one
// item. The player has one item "in hand" (heldItem, shared by all slots). A click swaps hand and
// slot through Replace: the held item (or nothing) goes in, the slot's old item comes into the hand;
// a slot that refuses the item hands it back, so the hand keeps it. Each frame the slot's label
// shows the name of the item it observes (empty for none).
using UnityEngine;

public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>The item the player is carrying between slots (null: empty hand).</summary>
	public static InvGameItem heldItem;

	public UILabel label;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	void Update()
	{
		InvGameItem item = observedItem;
		label.text = item != null ? item.baseItem.name : string.Empty;
	}

	public void OnClick()
	{
		if (heldItem == null && observedItem == null) return;
		heldItem = Replace(heldItem);
	}
}
