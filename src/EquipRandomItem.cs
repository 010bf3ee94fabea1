using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Simple example script showing how one can use different items and attach them to creatures in the game.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		// Only the first database's items are used, and the list index is passed as the item's ID.
		List<InvBaseItem> list = InvDatabase.list[0].items;
		// Returning on an empty list keeps Random.Range below from getting an empty range.
		if (list.Count == 0) return;

		int qualityCount = 12;
		int index = Random.Range(0, list.Count);
		InvBaseItem baseItem = list[index];
		InvGameItem item = new InvGameItem(index, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, qualityCount);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
