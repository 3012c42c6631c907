/*
 * Opens the customization, skills and shop screens by hiding the main menu and activating that
 * screen. It plays the click sound through the private static i, so playClickSound works only
 * after Awake.
 */
using UnityEngine;

public class GameMenuController : MonoBehaviour {

	private static GameMenuController i;

	public AudioSource clickSound;
	public CustomizeCharacterController customizeCharacterController;
	public GameObject skillsScreen;
	public GameObject shopScreen;

	void Awake() {
		i = this;
	}

	public static void playClickSound() {
		i.clickSound.Play();
	}

	public void showCharacterCustomization() {
		showScreen(customizeCharacterController.gameObject);
	}

	public void showSkills() {
		showScreen(skillsScreen);
	}

	public void showShop() {
		showScreen(shopScreen);
	}

	private void showScreen(GameObject screen) {
		MainMenuController.i.hide();
		screen.SetActive(true);
	}
}
