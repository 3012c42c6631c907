using UnityEngine;

// A registered popup takes the back key while it is the last one registered.
public abstract class Popup : MonoBehaviour {

	public void registerPopup() {
		GameController.i.popups.Add(this);
	}

	public void unregisterPopup() {
		GameController.i.popups.Remove(this);
	}

	public abstract void onBackButtonHandler();
}
