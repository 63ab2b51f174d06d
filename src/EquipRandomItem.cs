using UnityEngine;

/// <summary>
/// This script equips a random item whenever clicked, provided there is an InvEquipment component attached.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
    public InvEquipment equipment;

    void OnClick()
    {
        if (equipment == null) return;

        // Draws only from the first database in InvDatabase.list.
        var items = InvDatabase.list[0].items;
        if (items.Count == 0) return;

        // Quality is drawn from 0 to 11, since the upper bound is exclusive.
        const int max = 12;
        int itemIndex = Random.Range(0, items.Count);
        InvBaseItem baseItem = items[itemIndex];

        // The list position is passed as the ID, so this matches the item's ID only where IDs
        // follow list order.
        InvGameItem item = new InvGameItem(itemIndex, baseItem);
        item.quality = (InvGameItem.Quality)Random.Range(0, max);
        item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
        equipment.Equip(item);
    }
}
