/*
 * Checks EquipItems and EquipRandomItem filling an InvEquipment from InvDatabase, UIEquipmentSlot
 * clicks swapping items with the static UIItemSlot.cursorItem, and NGUITools.RandomRange. The
 * scripts are reached through SendMessage, so their OnClick and Update run by name on the objects
 * Scene builds.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InventoryTests
{
	static UIEquipmentSlot Click(List<UIEquipmentSlot> slots, InvBaseItem.Slot kind)
	{
		// List.Find gives null when no slot has the kind, and the next line would then throw;
		// after the click every slot gets Update before any label is read.
		UIEquipmentSlot found = slots.Find(s => s.slot == kind);
		found.gameObject.SendMessage("OnClick");
		foreach (UIEquipmentSlot slot in slots) slot.gameObject.SendMessage("Update");
		return found;
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsWarnsOfOthersAndRemovesItself()
	{
		GameObject hero = null;
		string log = Output.Of(() => hero = Scene.EquipItems(new int[] { 1, 3, 99 }));

		InvEquipment equipment = hero.GetComponent<InvEquipment>();
		InvGameItem sword = equipment.GetItem(InvBaseItem.Slot.Weapon);
		Assert.Equal("Sword", sword.name);
		Assert.InRange(sword.itemLevel, 1, 5);
		Assert.InRange((int)sword.quality, 0, 11);
		Assert.InRange(equipment.GetItem(InvBaseItem.Slot.Shield).itemLevel, 2, 4);
		Assert.Contains("Can't resolve the item ID of 99", log);
		// Splitting on the message gives two parts only when it appears once, so the unknown id 99
		// is the only id reported.
		Assert.Equal(2, log.Split("Can't resolve").Length);
		Assert.Null(hero.GetComponent<EquipItems>());
	}

	[Fact]
	public void EquipRandomItemEquipsFromTheFirstDatabase()
	{
		EquipRandomItem random = Scene.EquipRandomItem();
		List<InvBaseItem> items = InvDatabase.list[0].items;

		for (int click = 0; click < 3; click++)
		{
			random.gameObject.SendMessage("OnClick");
			InvGameItem weapon = random.equipment.GetItem(InvBaseItem.Slot.Weapon);
			InvGameItem shield = random.equipment.GetItem(InvBaseItem.Slot.Shield);
			Assert.True(weapon != null || shield != null);
			foreach (InvGameItem item in new InvGameItem[] { weapon, shield })
			{
				if (item == null) continue;
				// An item's id indexes the first database's item list, so the equipped item must
				// share that exact base item object.
				Assert.Same(items[item.id], item.baseItem);
				Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
			}
		}
	}

	[Fact]
	public void EquipRandomItemWithNoEquipmentOrAnEmptyDatabaseDoesNothing()
	{
		EquipRandomItem random = Scene.EquipRandomItem();
		InvEquipment equipment = random.equipment;

		// With equipment null the click must not throw; clearing the shared database list then
		// leaves nothing to pick, so both slots stay empty.
		random.equipment = null;
		random.gameObject.SendMessage("OnClick");
		random.equipment = equipment;
		InvDatabase.list[0].items.Clear();
		random.gameObject.SendMessage("OnClick");
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Weapon));
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Shield));
	}

	[Fact]
	public void ClickingASlotSwapsItsItemWithTheCursor()
	{
		List<UIEquipmentSlot> slots = Scene.UIEquipmentSlots(new int[] { 1 });

		UIEquipmentSlot weapon = Click(slots, InvBaseItem.Slot.Weapon);
		Assert.Equal("", weapon.label.text);
		Assert.Equal("Sword", UIItemSlot.cursorItem.name);

		Click(slots, InvBaseItem.Slot.Weapon);
		Assert.Equal("Sword", weapon.label.text);
		Assert.Null(UIItemSlot.cursorItem);
	}

	[Fact]
	public void AnItemOfAnotherSlotIsHandedBack()
	{
		List<UIEquipmentSlot> slots = Scene.UIEquipmentSlots(new int[] { 1, 3 });

		Click(slots, InvBaseItem.Slot.Shield);
		// The shield is on the cursor when the weapon slot is clicked, so the sword stays in the
		// slot and the shield is still held.
		UIEquipmentSlot weapon = Click(slots, InvBaseItem.Slot.Weapon);
		Assert.Equal("Sword", weapon.label.text);
		Assert.Equal("Shield", UIItemSlot.cursorItem.name);
	}

	[Fact]
	public void RandomRangeIncludesBothEnds()
	{
		HashSet<int> seen = new HashSet<int>();
		// Three hundred draws over 1 to 3 make a missing value very unlikely, so seeing 3 shows
		// that the upper bound is included.
		for (int i = 0; i < 300; i++) seen.Add(NGUITools.RandomRange(1, 3));

		Assert.Equal(new HashSet<int> { 1, 2, 3 }, seen);
	}
}
