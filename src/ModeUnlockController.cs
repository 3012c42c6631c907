/*
 * Popup announcing a newly unlocked mode. It registers itself with the Popup base while open,
 * pauses the music and sets its label from the mode. The back button goes through
 * MainMenuController so the skip logic is shared.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeUnlockController : Popup {
	
	public Animator animator;
	public Text text;
	public string hardModeLabel;
	public string timeAttackModeLabel;
	
	public void show(GameModel.GameMode gameMode) {
		registerPopup();

		Music.i.pause();
		if (gameMode == GameModel.GameMode.Hard) {
			text.text = hardModeLabel;
		} else if (gameMode == GameModel.GameMode.TimeAttack) {
			text.text = timeAttackModeLabel;
		}
		animator.SetBool("unlock_mode_show",true);
		AmbientSfxController.i.playWooshSound();
	}

	public override void onBackButtonHandler() {
		MainMenuController.i.onUnlockModeSkipClick();
	}

	public void hide() {
		unregisterPopup();

		Music.i.unpause();
		animator.SetBool("unlock_mode_show",false);
	}
	
}
