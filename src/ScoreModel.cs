using UnityEngine;

public class ScoreModel : MonoBehaviour {

	public static ScoreModel i;

	private int score;
	private bool highscore;

	void Awake() {
		i = this;
	}

	// The run ends with its score; a new best is saved.
	public void setScore(int score) {
		this.score = score;
		highscore = score > Prefs.loadHighscore();
		if (highscore) {
			Prefs.saveHighscore(score);
		}
	}

	public int getScore() {
		return score;
	}

	public int getHighscore() {
		return Prefs.loadHighscore();
	}

	public bool isHighscore() {
		return highscore;
	}
}
