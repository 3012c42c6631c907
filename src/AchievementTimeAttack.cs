using System;

// Opens once targetLine is reached within targetTime seconds, or for diamonds.
[Serializable]
public class AchievementTimeAttack {

	public float targetTime;
	public int targetLine;

	public bool isFinished {
		get { return Prefs.loadModeUnlocked(GameModel.GameMode.TimeAttack); }
	}

	// The best time in seconds, 0 for none yet.
	public float progress {
		get { return Prefs.loadBestTime(); }
	}

	public void unlock() {
		Prefs.saveModeUnlocked(GameModel.GameMode.TimeAttack);
	}
}
