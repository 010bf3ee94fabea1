// Replacement for the NGUI classes that the inventory scripts use (NGUI is served by no registry),
// written from those scripts' calls: items, an item database, equipment slots and an item slot.
using System.Collections.Generic;
using UnityEngine;

public class InvBaseItem
{
	public enum Slot { None, Weapon, Shield, Body, Head }

	public int id;
	public string name;
	public Slot slot;
	public int minItemLevel = 1;
	public int maxItemLevel = 1;
}

public class InvGameItem
{
	public enum Quality { Broken, Poor, Worn, Plain, Sturdy, Fine, Superior, Rare, Exceptional, Epic, Mythic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public string name { get { return baseItem.name; } }

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvDatabase : MonoBehaviour
{
	/// <summary>
	/// The databases of the scene, each added when the scene starts it.
	/// </summary>
	public static List<InvDatabase> list = new List<InvDatabase>();

	public List<InvBaseItem> items = new List<InvBaseItem>();

	void Awake()
	{
		list.Add(this);
	}

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase database in list)
		{
			foreach (InvBaseItem item in database.items)
			{
				if (item.id == id) return item;
			}
		}
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>
	/// Puts the item into its base item's slot and returns what was there.
	/// </summary>
	public InvGameItem Equip(InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	/// <summary>
	/// Puts an item of that slot there (null empties it) and returns the previous one; an item of
	/// another slot is handed back unchanged.
	/// </summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		return previous;
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		items.TryGetValue(slot, out item);
		return item;
	}
}

public static class NGUITools
{
	/// <summary>
	/// A whole number from min to max, both included.
	/// </summary>
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

/// <summary>
/// A slot that shows an item in its label; a click swaps the item on the cursor with the slot's.
/// </summary>
public abstract class UIItemSlot : MonoBehaviour
{
	/// <summary>
	/// The item held on the cursor, shared by all slots.
	/// </summary>
	public static InvGameItem cursorItem;

	public UILabel label;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		cursorItem = Replace(cursorItem);
	}

	void Update()
	{
		InvGameItem item = observedItem;
		label.text = (item != null) ? item.name : "";
	}
}
