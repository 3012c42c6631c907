/*
 * Holds the diamond prices and targets of the two unlockable modes, reachable from anywhere
 * through the static i that Awake sets.
 */
using UnityEngine;

public class Achievements : MonoBehaviour {

	public static Achievements i;

	public int unlockHardModeCost;
	public int unlockTimeAttackCost;
	public AchievementHardMode hardModeAchievement;
	public AchievementTimeAttack timeAttackAchievement;

	void Awake() {
		i = this;
	}

	public AchievementHardMode getHardModeAchievement() {
		return hardModeAchievement;
	}

	public AchievementTimeAttack getTimeAttackAchievement() {
		return timeAttackAchievement;
	}
}
