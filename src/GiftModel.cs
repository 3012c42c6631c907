/*
 * A free gift is available once the UTC clock reaches the saved next gift time.
 */
using System;
using UnityEngine;

public class GiftModel : MonoBehaviour {

	public enum GiftType {
		Free,
		Facebook
	}

	public static GiftModel i;

	void Awake() {
		i = this;
	}

	public bool isFreeGiftAvailable() {
		return DateTime.UtcNow >= Prefs.loadNextGiftTime();
	}
}
