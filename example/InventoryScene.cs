// `-- inventory`: the scene of NGUI's inventory example, built in code. One item database, a Player
// whose EquipItems equips two known IDs and one unknown at start, a RandomItem button
// (EquipRandomItem), an equipment slot per slot of the Player, and a Chest holding a second weapon,
// whose slot puts that weapon in hand for a replacement.
using UnityEngine;

public static class InventoryScene
{
	public static void Build()
	{
		InvDatabase db = Wire.Obj("Database").AddComponent<InvDatabase>();
		db.items.Add(Item(1, "Sword", InvBaseItem.Slot.Weapon, 1, 10));
		db.items.Add(Item(2, "Shield", InvBaseItem.Slot.Shield, 2, 12));
		db.items.Add(Item(3, "Armor", InvBaseItem.Slot.Body, 5, 20));
		db.items.Add(Item(4, "Boots", InvBaseItem.Slot.Boots, 1, 5));
		db.items.Add(Item(5, "Axe", InvBaseItem.Slot.Weapon, 3, 15));

		GameObject player = Wire.Obj("Player");
		InvEquipment eq = player.AddComponent<InvEquipment>();
		player.AddComponent<EquipItems>().itemIDs = new int[] { 1, 3, 99 };
		foreach (InvBaseItem.Slot s in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body, InvBaseItem.Slot.Boots })
		{
			Slot(player, eq, s);
		}
		Wire.Obj("RandomItem").AddComponent<EquipRandomItem>().equipment = eq;

		GameObject chest = Wire.Obj("Chest");
		InvEquipment chestEq = chest.AddComponent<InvEquipment>();
		chest.AddComponent<EquipItems>().itemIDs = new int[] { 5 };
		Slot(chest, chestEq, InvBaseItem.Slot.Weapon);
	}

	static InvBaseItem Item(int id, string name, InvBaseItem.Slot slot, int min, int max)
	{
		InvBaseItem it = new InvBaseItem();
		it.id16 = id;
		it.name = name;
		it.slot = slot;
		it.minItemLevel = min;
		it.maxItemLevel = max;
		return it;
	}

	static void Slot(GameObject owner, InvEquipment eq, InvBaseItem.Slot slot)
	{
		UIEquipmentSlot s = Wire.Child(owner, slot.ToString()).AddComponent<UIEquipmentSlot>();
		s.equipment = eq;
		s.slot = slot;
		s.label = Wire.Label(s.gameObject, "Label");
	}

	/// <summary>The example's `state` in this scene: each equipment's items and the item in hand.</summary>
	public static string State()
	{
		string s = string.Empty;
		foreach (Object o in Object.FindObjectsOfType(typeof(InvEquipment)))
		{
			InvEquipment eq = (InvEquipment)o;
			s += eq.name + ":";
			for (InvBaseItem.Slot sl = InvBaseItem.Slot.Weapon; sl < InvBaseItem.Slot._LastDoNotUse; sl++)
			{
				InvGameItem it = eq.GetItem(sl);
				if (it != null) s += " " + sl + "=" + Describe(it);
			}
			s += "\n";
		}
		return s + "in hand: " + (UIItemSlot.heldItem == null ? "nothing" : Describe(UIItemSlot.heldItem));
	}

	static string Describe(InvGameItem it)
	{
		return it.baseItem.name + " (" + it.quality + ", level " + it.itemLevel + ")";
	}
}
