// Stand-in for NGUI (not served by any registry): the widgets the game sets, NGUITools.RandomRange
// and the inventory example's classes, with only the members the game's scripts call.
using System.Collections.Generic;
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public int depth;
}

public class UILabel : MonoBehaviour
{
	public int depth;
	public string text = "";
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public static class NGUITools
{
	// A whole number from min to max, both included.
	public static int RandomRange(int min, int max)
	{
		return UnityEngine.Random.Range(min, max + 1);
	}
}

public class InvBaseItem
{
	public int id;
	public string name;
	public int minItemLevel;
	public int maxItemLevel;
}

public class InvGameItem
{
	public enum Quality { Ruined, Poor, Worn, Plain, Common, Fine, Good, Rare, Superior, Exotic, Epic, Legendary }

	public int id;
	public InvBaseItem baseItem;
	public Quality quality;
	public int itemLevel;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	// The databases in the scene.
	public static List<InvDatabase> list
	{
		get
		{
			List<InvDatabase> found = new List<InvDatabase>();
			foreach (GameObject go in Engine.objects)
			{
				InvDatabase db = go.GetComponent<InvDatabase>();
				if (db != null && go.activeInHierarchy)
					found.Add(db);
			}
			return found;
		}
	}

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
		{
			InvBaseItem item = db.items.Find(i => i.id == id);
			if (item != null)
				return item;
		}
		return null;
	}
}

public class InvEquipment : MonoBehaviour
{
	public List<InvGameItem> equippedItems = new List<InvGameItem>();

	public void Equip(InvGameItem item)
	{
		equippedItems.Add(item);
	}
}
