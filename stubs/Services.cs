// Stand-ins for the ad, analytics and game-services (sign-in, achievements) SDKs, which can't be
// reached here: an ad is always ready and is watched to the end; each event is logged.
using System;
using UnityEngine;

public enum AchievementEventType {
	UNLOCK_HARDCORE,
	UNLOCK_TIME_TRIAL
}

public class AdsManager {

	public static AdsManager i = new AdsManager();

	public bool isRewardedAdReady() {
		return true;
	}

	public void showRewardedAdPlacement(Action<bool> callback) {
		Debug.Log("AdsManager rewarded ad watched");
		callback(true);
	}
}

public class AnalyticsManager {

	public static AnalyticsManager i = new AnalyticsManager();

	public void handleUnlockHard(string source) {
		Debug.Log("AnalyticsManager unlock hard " + source);
	}

	public void handleUnlockTimeAttack(string source) {
		Debug.Log("AnalyticsManager unlock time attack " + source);
	}

	public void handleDiamondSink(int amount, DiamondsModel.Sink sink) {
		Debug.Log("AnalyticsManager diamond sink " + sink + " " + amount);
	}

	public void handleDoubleReward(string reward) {
		Debug.Log("AnalyticsManager double reward " + reward);
	}
}

public class SocialManager {

	public static SocialManager i = new SocialManager();

	public void UpdateAchievements(AchievementEventType type, bool unlocked, int steps) {
		Debug.Log("SocialManager achievement " + type + " " + unlocked + " " + steps);
	}
}
