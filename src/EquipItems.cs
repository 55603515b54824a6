/*
 * Equips this GameObject once at start with the items whose IDs are listed, adding an InvEquipment
 * component if none exists, then removes this component whether or not any item was found.
 */
using UnityEngine;

/// <summary>
/// Example script used to add equipment to a GameObject.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			const int qualityCount = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				InvBaseItem template = InvDatabase.FindByID(itemID);

				if (template != null)
				{
					InvGameItem item = new InvGameItem(itemID, template);
					// Random.Range with int bounds excludes the upper one, so quality is one of 0
					// to 11.
					item.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
					item.itemLevel = NGUITools.RandomRange(template.minItemLevel, template.maxItemLevel);
					eq.Equip(item);
				}
				else
				{
					Debug.LogWarning("Can't resolve the item ID of " + itemID);
				}
			}
		}
		Destroy(this);
	}
}
