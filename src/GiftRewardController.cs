/*
 * Shows the reward popup with its diamond count and keeps the gift type until the next show; hide
 * only deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class GiftRewardController : MonoBehaviour {

	public Text diamondsText;

	public GiftModel.GiftType currentGiftType { get; private set; }

	public void show(GiftModel.GiftType giftType, int diamonds) {
		currentGiftType = giftType;
		diamondsText.text = diamonds.ToString();
		gameObject.SetActive(true);
	}

	public void hide() {
		gameObject.SetActive(false);
	}
}
