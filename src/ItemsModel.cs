using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The base of the characters, trails and shield looks; each saves under its class name.
public class ItemsModel : MonoBehaviour {

	public Item[] items;

	protected int starterCount = 1;

	public Item getCurrentItem() {
		return getItemById(Prefs.loadCurrentItem(GetType().Name));
	}

	public Item getItemById(int id) {
		return items[id];
	}

	public List<int> getUnlockedItemsId() {
		return Prefs.loadUnlockedItems(GetType().Name) ?? Enumerable.Range(0, starterCount).ToList();
	}
}
