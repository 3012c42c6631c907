using UnityEngine;

public class LocalNotificationsManager : MonoBehaviour {

	public static LocalNotificationsManager i;

	void Awake() {
		i = this;
	}

	public bool isEnabled {
		get { return Prefs.loadNotificationsEnabled(); }
		set { Prefs.saveNotificationsEnabled(value); }
	}

	// The player is asked until a choice is saved.
	public bool isUnasked() {
		return !Prefs.hasNotificationsEnabled();
	}
}
