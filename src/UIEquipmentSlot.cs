using UnityEngine;

/// <summary>
/// Equipment slot should show a simple item slot.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// Item slot is a piece of equipment.
	/// </summary>

	protected override InvGameItem observedItem { get { return (equipment != null) ? equipment.GetItem(slot) : null; } }

	/// <summary>
	/// Attempt to replace the equipped item.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment the item is handed back unchanged, so nothing is replaced.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
