using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController i;

	public MainMenuController mainMenuController;
	public QuickBuy quickBuy;
	public GameObject confetti;

	// The registered popups, the last one on top.
	internal List<Popup> popups = new List<Popup>();

	public GameModel.GameMode gameMode { get; private set; }
	private int currentLine;

	void Awake() {
		i = this;
	}

	void Start() {
		mainMenuController.show();
	}

	void Update() {
		// One back key press reaches only the topmost popup.
		if (Input.GetKeyDown(KeyCode.Escape) && popups.Count > 0) {
			popups[popups.Count - 1].onBackButtonHandler();
		}
	}

	public void startGame(GameModel.GameMode gameMode) {
		this.gameMode = gameMode;
		mainMenuController.hide();
		currentLine = 0;
		Music.i.play(gameMode);
	}

	public int getCurrentLine() {
		return currentLine;
	}

	// Called by the player as it lands on a line.
	public void setCurrentLine(int line) {
		currentLine = line;
	}

	public void showBuyDiamondsPopup(int cost, QuickBuy.Reason reason) {
		quickBuy.show(cost);
	}

	public void showConfetti() {
		confetti.SetActive(true);
	}
}
