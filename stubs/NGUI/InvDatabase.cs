// Stand-in for InvDatabase of NGUI's inventory example (Tasharen NGUI): a scene component holding item
// templates. Item ids are 32-bit: (databaseID << 16) + the template's id16, so several databases can
// live in one scene. `list` is every active InvDatabase in the scene.
using System.Collections.Generic;
using UnityEngine;

public class InvDatabase : MonoBehaviour
{
	public int databaseID;
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list
	{
		get
		{
			Object[] found = FindObjectsOfType(typeof(InvDatabase));
			InvDatabase[] dbs = new InvDatabase[found.Length];
			for (int i = 0; i < found.Length; ++i) dbs[i] = (InvDatabase)found[i];
			return dbs;
		}
	}

	/// <summary>The template with id32 = (databaseID << 16) + id16, or null.</summary>
	public static InvBaseItem FindByID(int id32)
	{
		int dbID = id32 >> 16;
		int id16 = id32 & 0xFFFF;
		foreach (InvDatabase db in list)
		{
			if (db.databaseID != dbID) continue;
			foreach (InvBaseItem item in db.items)
			{
				if (item != null && item.id16 == id16) return item;
			}
		}
		return null;
	}
}
