using System;
using UnityEngine;

// A character, trail or shield look; its id is its index in the model's items.
[Serializable]
public class Item {

	public Sprite sprite;
	public int cost;

	public Sprite getSprite() {
		return sprite;
	}

	public int getCost() {
		return cost;
	}
}
