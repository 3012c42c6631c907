using UnityEngine;

public class GameStats : MonoBehaviour {

	public static GameStats i;

	// Diamonds picked up in the current run.
	public int runPickupDiamond;

	void Awake() {
		i = this;
	}
}
