using UnityEngine;
using UnityEngine.UI;

// Offers the missing diamonds; buying goes through the store, outside this code.
public class QuickBuy : Popup {

	public enum Reason {
		UnlockMode
	}

	public Text missingDiamondsText;

	public void show(int cost) {
		registerPopup();
		missingDiamondsText.text = (cost - Prefs.loadDiamonds()).ToString();
		gameObject.SetActive(true);
	}

	public override void onBackButtonHandler() {
		unregisterPopup();
		gameObject.SetActive(false);
	}
}
