/*
 * End-of-run popup for normal mode. It shows the score, best score and diamonds collected,
 * confetti on a new highscore, and an optional rewarded ad that doubles the run's diamonds.
 * Leaving through the menu or restart unregisters the popup before handing control to
 * GameOverController.
 */
using UnityEngine;
using UnityEngine.UI;

public class NormalStatsController : Popup {

	public Text scoreText;
	public Text bestScoreText;
	public Text shareCaptionText;
	public Text diamondsText;
	public GameOverController gameOverController;
	public ScoreModel scoreModel;
	public Button doubleDiamondsButton;

	public void backToMenu() {

		unregisterPopup();

		gameOverController.backToMenu();
	}

	public void restartGame() {
		unregisterPopup();
		gameOverController.restartGame();
	}

	public override void onBackButtonHandler() {
		backToMenu();
	}

	public void show() {
		registerPopup();

		int score = scoreModel.getScore();
		int bestScore = scoreModel.getHighscore();

		scoreText.text = "Score: " + ScoreModel.i.getScore();
		shareCaptionText.text = ScoreModel.i.isHighscore() ? "Highscore" : "Share";
		if (ScoreModel.i.isHighscore()) {
			GameController.i.showConfetti();
		}
		scoreText.text = score.ToString();
		bestScoreText.text = bestScore.ToString();
		diamondsText.text = GameStats.i.runPickupDiamond.ToString();
		// The double-diamonds offer appears only when an ad is ready and at least one diamond was
		// picked up this run.
		doubleDiamondsButton.gameObject.SetActive(AdsManager.i.isRewardedAdReady() && GameStats.i.runPickupDiamond>0);
	}

	public void onClickDoubleDiamonds() {
		// The button is hidden before the ad opens, so one offer can start only one ad.
		doubleDiamondsButton.gameObject.SetActive(false);
		AdsManager.i.showRewardedAdPlacement(handleDoubleRewardVideoResult);
	}

	private void handleDoubleRewardVideoResult(bool success) {
		if (success) {
			AnalyticsManager.i.handleDoubleReward("diamonds");
			// The run's pickups were already credited, so adding them again doubles them. Example:
			// 7 picked up adds 7 more and shows 14.
			DiamondsModel.i.addDiamonds(GameStats.i.runPickupDiamond);
			diamondsText.text = (GameStats.i.runPickupDiamond*2).ToString();
		}
	}
}
