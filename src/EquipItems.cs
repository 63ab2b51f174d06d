using UnityEngine;

/// <summary>
/// This example script equips the specified items whenever it's activated, such as clicked on.
/// Note that this is only used for demonstration purposes, as equipping an item using its ID is not
/// ideal for large games, but this makes it really easy to set up if you're just starting out.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0) 
        {
			// Equipment script is used to equip items
			InvEquipment eq = GetComponent<InvEquipment>();
			// Need to add equipment script if it's not already there
			if (eq == null) eq = this.gameObject.AddComponent<InvEquipment>();
			
			// Random.Range with ints excludes the upper bound, so quality is 0 to 11.
			const int max = 12;

			// Random quality for simplicity of this example
			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int itemID = itemIDs[i];
				// Unknown IDs are logged and skipped; the remaining IDs are still equipped.
				InvBaseItem baseItem = InvDatabase.FindByID(itemID);
				
				if (baseItem != null)
				{
					InvGameItem item = new InvGameItem(itemID, baseItem);
					item.quality = (InvGameItem.Quality)Random.Range(0, max);
					item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
					eq.Equip(item);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + itemID);
			}
		}

		// And now we won't need to keep this component. It's all done.
		Destroy(this);
	}
}
