/*
 * Checks equipment against a scene loaded anew for each test, since xUnit makes a new instance per
 * test: EquipItems equips its listed IDs at start, adding an InvEquipment where the object has
 * none, reports and skips IDs missing from the database, then is gone from its object;
 * EquipRandomItem adds a random item on OnClick only while its equipment field is set. AssertDrawn
 * checks that a drawn item's base comes from the first database and that its quality and level lie
 * in range.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class EquipTests
{
	Scene scene = Play.Load();

	static void AssertDrawn(InvGameItem item)
	{
		Assert.Contains(item.baseItem, InvDatabase.list[0].items);
		Assert.InRange((int)item.quality, 0, 11);
		Assert.InRange(item.itemLevel, item.baseItem.minItemLevel, item.baseItem.maxItemLevel);
	}

	[Fact]
	public void ListedItemsAreEquippedAtStartAndUnknownIdsSkipped()
	{
		InvEquipment equipment = scene.player.GetComponent<InvEquipment>();
		Assert.Equal(new int[] { 0, 1 }, equipment.equippedItems.ConvertAll(i => i.baseItem.id));
		equipment.equippedItems.ForEach(AssertDrawn);
		Assert.Null(scene.player.GetComponent<EquipItems>());

		GameObject chest = new GameObject("Chest");
		chest.AddComponent<EquipItems>().itemIDs = new int[] { 99, 2 };
		StringWriter log = new StringWriter();
		TextWriter console = Console.Out;
		// The stub's Debug writes to the console, so console output is captured here to check the
		// message about the unknown ID.
		Console.SetOut(log);
		Engine.Frame(1 / 30f);
		Console.SetOut(console);
		Assert.Contains("Can't resolve the item ID of 99", log.ToString());
		Assert.Equal(2, Assert.Single(chest.GetComponent<InvEquipment>().equippedItems).baseItem.id);
	}

	[Fact]
	public void ClickEquipsARandomItemOnlyWithEquipmentSet()
	{
		InvEquipment equipment = scene.player.GetComponent<InvEquipment>();
		scene.equipButton.SendMessage("OnClick");
		Assert.Equal(3, equipment.equippedItems.Count);
		AssertDrawn(equipment.equippedItems[2]);

		scene.equipButton.GetComponent<EquipRandomItem>().equipment = null;
		scene.equipButton.SendMessage("OnClick");
		Assert.Equal(3, equipment.equippedItems.Count);
	}
}
