/*
 * Keeps no count of its own: each call reads the balance from Prefs, so haveDiamonds(40) is true
 * from 40 diamonds upward.
 */
using UnityEngine;

public class DiamondsModel : MonoBehaviour {

	public enum Sink {
		UnlockHardMode,
		UnlockTimeAttackMode
	}

	public static DiamondsModel i;

	void Awake() {
		i = this;
	}

	public bool haveDiamonds(int count) {
		return Prefs.loadDiamonds() >= count;
	}

	public void addDiamonds(int count) {
		Prefs.saveDiamonds(Prefs.loadDiamonds() + count);
	}

	public void removeDiamonds(int count) {
		Prefs.saveDiamonds(Prefs.loadDiamonds() - count);
	}
}
