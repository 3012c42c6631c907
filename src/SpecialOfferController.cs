/*
 * Shows or hides the special offer by toggling its own object.
 */
using UnityEngine;

public class SpecialOfferController : MonoBehaviour {

	public void show() {
		gameObject.SetActive(true);
	}

	public void hide() {
		gameObject.SetActive(false);
	}
}
