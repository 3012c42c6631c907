using System;

// Opens once the best score reaches targetScore, or for diamonds.
[Serializable]
public class AchievementHardMode {

	public int targetScore;

	public bool isFinished {
		get { return Prefs.loadModeUnlocked(GameModel.GameMode.Hard); }
	}

	public int progress {
		get { return Prefs.loadHighscore(); }
	}

	public void unlock() {
		Prefs.saveModeUnlocked(GameModel.GameMode.Hard);
	}
}
