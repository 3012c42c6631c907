/*
 * Wraps PlayerPrefs with a load and save pair for each saved value, under a fixed key or one built
 * from a mode or model name. Because PlayerPrefs keeps only ints, floats and strings, booleans are
 * stored as 1 or 0, item lists as comma-joined ids, and the gift time as a tick count in a string.
 * A missing key reads as false, 0 or empty, except where a method notes otherwise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Everything that outlives a restart, kept in PlayerPrefs.
public static class Prefs {

	private static bool loadBool(string key) {
		// Any stored value other than 1 reads as false.
		return PlayerPrefs.GetInt(key) == 1;
	}

	private static void saveBool(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	public static bool loadShowUnlockHardMode() {
		return loadBool("showUnlockHardMode");
	}

	public static void saveShowUnlockHardMode(bool show) {
		saveBool("showUnlockHardMode", show);
	}

	public static bool loadShowUnlockTimeAttack() {
		return loadBool("showUnlockTimeAttack");
	}

	public static void saveShowUnlockTimeAttack(bool show) {
		saveBool("showUnlockTimeAttack", show);
	}

	// One character a message, '1' for seen. A new player has seen none.
	public static bool[] loadNotificationMessages(int count) {
		string saved = PlayerPrefs.GetString("notificationMessages");
		bool[] messages = new bool[count];
		// A shorter saved string leaves the rest false, and a longer one is cut to count. For
		// example, saved "10" with count 3 gives true, false, false.
		for (int k = 0; k < count && k < saved.Length; k++) {
			messages[k] = saved[k] == '1';
		}
		return messages;
	}

	public static void saveNotificationMessages(bool[] messages) {
		PlayerPrefs.SetString("notificationMessages", string.Concat(messages.Select(seen => seen ? '1' : '0')));
	}

	public static bool loadModeUnlocked(GameModel.GameMode mode) {
		// The key is the enum name plus Unlocked, for example HardUnlocked.
		return loadBool(mode + "Unlocked");
	}

	public static void saveModeUnlocked(GameModel.GameMode mode) {
		saveBool(mode + "Unlocked", true);
	}

	public static int loadHighscore() {
		return PlayerPrefs.GetInt("highscore");
	}

	public static void saveHighscore(int score) {
		PlayerPrefs.SetInt("highscore", score);
	}

	// The best time attack time in seconds, 0 for none yet.
	public static float loadBestTime() {
		return PlayerPrefs.GetFloat("bestTime");
	}

	public static void saveBestTime(float time) {
		PlayerPrefs.SetFloat("bestTime", time);
	}

	public static int loadDiamonds() {
		return PlayerPrefs.GetInt("diamonds");
	}

	public static void saveDiamonds(int diamonds) {
		PlayerPrefs.SetInt("diamonds", diamonds);
	}

	public static int loadCurrentItem(string model) {
		return PlayerPrefs.GetInt(model + "Current");
	}

	public static void saveCurrentItem(string model, int id) {
		PlayerPrefs.SetInt(model + "Current", id);
	}

	// Null while nothing of that model was ever saved.
	public static List<int> loadUnlockedItems(string model) {
		if (!PlayerPrefs.HasKey(model + "Unlocked")) {
			return null;
		}
		// For example, "0,1" gives the ids 0 and 1.
		return PlayerPrefs.GetString(model + "Unlocked").Split(',').Select(int.Parse).ToList();
	}

	public static void saveUnlockedItems(string model, List<int> ids) {
		PlayerPrefs.SetString(model + "Unlocked", string.Join(",", ids));
	}

	public static int loadShieldLevel() {
		return PlayerPrefs.GetInt("shieldLevel");
	}

	public static void saveShieldLevel(int level) {
		PlayerPrefs.SetInt("shieldLevel", level);
	}

	// A new player's first free gift is due at once.
	public static DateTime loadNextGiftTime() {
		if (!PlayerPrefs.HasKey("nextGiftTime")) {
			// DateTime.MinValue is earlier than any clock reading.
			return DateTime.MinValue;
		}
		// The ticks rebuild the time with an unspecified kind. DateTime comparison uses only the
		// tick values, so a time saved from UtcNow still compares correctly with UtcNow.
		return new DateTime(long.Parse(PlayerPrefs.GetString("nextGiftTime")));
	}

	public static void saveNextGiftTime(DateTime time) {
		PlayerPrefs.SetString("nextGiftTime", time.Ticks.ToString());
	}

	public static bool hasNotificationsEnabled() {
		return PlayerPrefs.HasKey("notificationsEnabled");
	}

	public static bool loadNotificationsEnabled() {
		return loadBool("notificationsEnabled");
	}

	public static void saveNotificationsEnabled(bool enabled) {
		saveBool("notificationsEnabled", enabled);
	}
}
