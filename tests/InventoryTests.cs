/*
 * Starts the inventory example and checks which items are equipped at start and how clicks on
 * equipment slots swap the held item, finding InvEquipment objects by name.
 */
using UnityEngine;
using Xunit;

public class InventoryTests
{
	/// <summary>
	/// Searches all InvEquipment objects by object name; null when none matches.
	/// </summary>
	static InvEquipment Equipment(string name)
	{
		foreach (Object o in Object.FindObjectsOfType(typeof(InvEquipment)))
		{
			if (o.name==name) return (InvEquipment)o;
		}
		return null;
	}

	[Fact]
	public void StartEquipsTheKnownIdsAndSkipsTheUnknownOne()
	{
		TestBase.Fresh();
		string log=string.Empty;
		System.Action<string> prev=Debug.onLog;
		// The start's log is captured so the message about id 99 can be checked; the armour's
		// level is only checked to lie from 5 to 20.
		Debug.onLog=s => log+=s+"\n";
		try { Sim.Start("inventory"); }
		finally { Debug.onLog=prev; }
		Assert.Contains("Can't resolve the item ID of 99", log);
		InvEquipment eq=Equipment("Player");
		Assert.Equal("Sword", eq.GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
		InvGameItem armor=eq.GetItem(InvBaseItem.Slot.Body);
		Assert.InRange(armor.itemLevel, 5, 20);
		Assert.Null(eq.GetComponent<EquipItems>());
	}

	[Fact]
	public void SlotClickWithAHeldItemReplacesAndHandsBackTheOldOne()
	{
		TestBase.Fresh();
		Sim.Start("inventory");
		// An empty hand picks up Chest's Axe; Player's slot then swaps it for the Sword, and the
		// Body slot refuses the Sword, which stays held.
		Sim.Exec("click UIEquipmentSlot.OnClick Chest/Weapon");
		Assert.Equal("Axe", UIItemSlot.heldItem.baseItem.name);
		Assert.Null(Equipment("Chest").GetItem(InvBaseItem.Slot.Weapon));
		Sim.Exec("click UIEquipmentSlot.OnClick Player/Weapon");
		Assert.Equal("Axe", Equipment("Player").GetItem(InvBaseItem.Slot.Weapon).baseItem.name);
		Assert.Contains("Player/Weapon/Label: Axe", Sim.Exec("show"));
		Assert.Equal("Sword", UIItemSlot.heldItem.baseItem.name);
		Sim.Exec("click UIEquipmentSlot.OnClick Player/Body");
		Assert.Equal("Sword", UIItemSlot.heldItem.baseItem.name);
	}
}
