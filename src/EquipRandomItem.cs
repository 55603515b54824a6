using UnityEngine;

/// <summary>
/// Example script showing how to equip a random item upon clicking on the object.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Draws only from the first database; an empty list equips nothing.
		var choices = InvDatabase.list[0].items;
		if (choices.Count == 0) return;

		const int qualityCount = 12;

		// The upper bound is exclusive, so id is always a valid index.
		int id = Random.Range(0, choices.Count);
		InvBaseItem item = choices[id];
		InvGameItem invItem = new InvGameItem(id, item);
		invItem.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		invItem.itemLevel = NGUITools.RandomRange(item.minItemLevel, item.maxItemLevel);
		equipment.Equip(invItem);
	}
}
