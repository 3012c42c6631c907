/*
 * Toggle button that flips the local notifications setting and shows the matching on or off
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotificationsButton : MonoBehaviour {

	public Sprite onSprite;
	public Sprite offSprite;

	void Start() {
		updateSprite();
	}

	private void updateSprite() {
		// The sprite is read from the current setting, so it also stays correct if the setting
		// changed elsewhere before Start.
		GetComponent<Image>().sprite = LocalNotificationsManager.i.isEnabled ? onSprite : offSprite;
	}

	public void onClick() {
		LocalNotificationsManager.i.isEnabled = !LocalNotificationsManager.i.isEnabled;
		updateSprite();
	}
}
