/*
 * Hides the game over screen, then returns to the main menu or restarts the same mode.
 */
using UnityEngine;

public class GameOverController : MonoBehaviour {

	public void backToMenu() {
		gameObject.SetActive(false);
		MainMenuController.i.show();
	}

	public void restartGame() {
		gameObject.SetActive(false);
		GameController.i.startGame(GameController.i.gameMode);
	}
}
