// The start: does the engine's part of loading the game's scene, then takes taps, animation
// events, frames and the back key from standard input. The engine stand-in prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps every object the scene builds, in build order; load, frame and back walk this list, and
/// Main drives them from commands read line by line.
/// </summary>
public static class Scene {

	public static List<GameObject> objects = new List<GameObject>();

	public static GameObject find(string name) {
		// The && o test uses Object's bool conversion, so an object destroyed after load is
		// skipped and find returns null for its name.
		return objects.Find(o => o.name == name && o);
	}

	/// <summary>
	/// Only objects added here are in the list. An object created inactive still gets Awake and
	/// Start from load, but frame sends it no Update until it is activated.
	/// </summary>
	private static GameObject add(string name, bool active = true) {
		GameObject o = new GameObject(name);
		objects.Add(o);
		if (!active) o.SetActive(false);
		return o;
	}

	private static T add<T>(string name, bool active = true) where T : Component, new() {
		return add(name, active).AddComponent<T>();
	}

	private static AudioSource audio(string name) {
		return add<AudioSource>(name);
	}

	private static AudioClip clip(string name) {
		return new AudioClip { name = name };
	}

	private static Item item(string name, int cost) {
		// Extents are half sizes, so 0.5 makes every item sprite one unit wide and one unit high.
		return new Item { cost = cost, sprite = new Sprite { name = name, bounds = new Bounds { extents = new Vector3(0.5f, 0.5f, 0) } } };
	}

	// Builds the scene anew, as a scene load does, then runs Awake and Start on all.
	public static void load() {
		// Destroying first removes the old objects from GameObject.all, so GameObject.Find no
		// longer returns them, and any reference still held to them tests false.
		foreach (GameObject o in objects) if (o) UnityEngine.Object.Destroy(o);
		objects.Clear();

		GameObject game = add("GameController");
		GameController gameController = game.AddComponent<GameController>();
		Achievements achievements = game.AddComponent<Achievements>();
		achievements.unlockHardModeCost = 40;
		achievements.unlockTimeAttackCost = 60;
		achievements.hardModeAchievement = new AchievementHardMode { targetScore = 100 };
		achievements.timeAttackAchievement = new AchievementTimeAttack { targetTime = 60, targetLine = 50 };
		DiamondsModel diamondsModel = game.AddComponent<DiamondsModel>();
		CharactersModel characters = game.AddComponent<CharactersModel>();
		// An item's id is its index: id 0 costs nothing and is the one starter character
		// GameModel.initialCharactersCount grants, while id 1 costs 30 diamonds.
		characters.items = new[] { item("character0", 0), item("character1", 30) };
		game.AddComponent<TrailsModel>().items = new[] { item("trail0", 0), item("trail1", 30) };
		ShieldVisualModel shields = game.AddComponent<ShieldVisualModel>();
		// ShieldVisualModel sets no starter count, so the ItemsModel default of 1 leaves shield 0
		// owned from the start.
		shields.items = new[] { item("shield0", 0) };
		SkillsModel skills = game.AddComponent<SkillsModel>();
		game.AddComponent<GiftModel>();
		ScoreModel score = game.AddComponent<ScoreModel>();
		// The diamonds a finished run left picked up.
		game.AddComponent<GameStats>().runPickupDiamond = 7;
		game.AddComponent<LocalNotificationsManager>();
		add<Notifications>("Notifications");

		Music music = add<Music>("Music");
		music.gameObject.AddComponent<AudioSource>();
		music.menuClip = clip("menu");
		music.normalModeClip = clip("normal");
		music.hardModeClip = clip("hard");
		music.timeAttackClip = clip("timeAttack");
		// AmbientSfxController and JumpSfx fetch their AudioSource with GetComponent in Awake, so
		// each goes on the object that audio() created with one.
		AmbientSfxController sfx = audio("AmbientSfx").gameObject.AddComponent<AmbientSfxController>();
		sfx.wooshClip = clip("woosh");
		sfx.hoorayClip = clip("hooray");
		sfx.openGiftClip = clip("openGift");
		sfx.magicDustClip = clip("magicDust");
		sfx.unlockClip = clip("unlock");
		sfx.fanfareClip = clip("fanfare");
		audio("JumpSfx").clip = clip("jump");
		find("JumpSfx").AddComponent<JumpSfx>();

		GameMenuController gameMenu = add<GameMenuController>("GameMenu");
		gameMenu.clickSound = audio("ClickSfx");
		gameMenu.clickSound.clip = clip("click");
		// The customization, skills and shop screens start hidden; GameMenuController.showScreen
		// hides the main menu and activates one of them.
		gameMenu.customizeCharacterController = add<CustomizeCharacterController>("Customization", false);
		gameMenu.skillsScreen = add("Skills", false);
		gameMenu.shopScreen = add("Shop", false);

		ModeUnlockController modeUnlock = add<ModeUnlockController>("ModeUnlock");
		modeUnlock.animator = modeUnlock.gameObject.AddComponent<Animator>();
		modeUnlock.text = add<Text>("ModeUnlockLabel");
		modeUnlock.hardModeLabel = "Hard mode unlocked!";
		modeUnlock.timeAttackModeLabel = "Time attack unlocked!";
		// QuickBuy starts hidden and registers itself as the top popup only when
		// GameController.showBuyDiamondsPopup calls show.
		gameController.quickBuy = add<QuickBuy>("QuickBuy", false);
		gameController.quickBuy.missingDiamondsText = add<Text>("QuickBuyMissing");
		gameController.confetti = add("Confetti", false);
		GiftController gift = add<GiftController>("Gift");
		gift.freeGiftDiamonds = 50;
		// Opening a gift at 12:00 UTC saves 18:00 as the next gift time, and GiftModel reports a
		// free gift again from then.
		gift.hoursToNextFreeGift = 6;
		gift.giftRewardController = add<GiftRewardController>("GiftReward", false);
		gift.giftRewardController.diamondsText = add<Text>("GiftRewardDiamonds");

		MainMenuController menu = add<MainMenuController>("MainMenu");
		gameController.mainMenuController = menu;
		// Through GameModel.colorToHex these become 00CC00 and CC0000, since 0.8 × 255 = 204 = CC.
		menu.colorPositive = new Color(0, 0.8f, 0);
		menu.colorNegative = new Color(0.8f, 0, 0);
		menu.hardModeUnlockDescription = "Score {0} in normal mode";
		menu.timeAttackUnlockDescription = "Reach line {0} in {1} s";
		menu.unlockForDiamondsDescription = "or unlock for <color=#{0}>{1}</color> diamonds";
		menu.hardModeUnlockProgressFormat = "{0} / {1}";
		menu.timeAttackUnlockProgressFormat = "best {0} s";
		menu.animator = menu.gameObject.AddComponent<Animator>();
		menu.gameController = gameController;
		menu.gameMenuController = gameMenu;
		menu.customizeCharacterController = gameMenu.customizeCharacterController;
		menu.modeUnlockController = modeUnlock;
		menu.giftRewardController = gift.giftRewardController;
		menu.giftController = gift;
		menu.charactersModel = characters;
		menu.shieldVisualModel = shields;
		menu.currentCharacterImage = add<Image>("CurrentCharacter");
		menu.currentShieldImage = add<Image>("CurrentShield");
		// The Transform every object gets at construction is a plain Transform, so the shield
		// image needs this extra component for GetComponent<RectTransform> to find one.
		menu.currentShieldImage.gameObject.AddComponent<RectTransform>();
		menu.skillsModel = skills;
		menu.diamondsModel = diamondsModel;
		menu.customizeMark = add("CustomizeMark");
		menu.upgradeMark = add("UpgradeMark");
		menu.specialOfferController = add<SpecialOfferController>("SpecialOffer", false);
		menu.leaderboardFriendView = add<LeaderboardFriendView>("Friends", false);
		menu.hardModeButtonUnlocked = add("HardModeUnlocked");
		menu.hardModeButtonLocked = add("HardModeLocked");
		menu.hardModeButtonProgress = add<Text>("HardModeProgress");
		menu.hardModeButtonLine1 = add<Text>("HardModeLine1");
		menu.hardModeButtonLine2 = add<Text>("HardModeLine2");
		menu.hardModeButtonProgressBar = add<Image>("HardModeBar");
		menu.timeAttackButtonUnlocked = add("TimeAttackUnlocked");
		menu.timeAttackButtonLocked = add("TimeAttackLocked");
		menu.timeAttackButtonProgress = add<Text>("TimeAttackProgress");
		menu.timeAttackButtonLine1 = add<Text>("TimeAttackLine1");
		menu.timeAttackButtonLine2 = add<Text>("TimeAttackLine2");
		menu.timeAttackButtonProgressBar = add<Image>("TimeAttackBar");

		GameOverController gameOver = add<GameOverController>("GameOver", false);
		NormalStatsController stats = add<NormalStatsController>("Stats");
		stats.gameOverController = gameOver;
		stats.scoreModel = score;
		stats.scoreText = add<Text>("Score");
		stats.bestScoreText = add<Text>("BestScore");
		stats.shareCaptionText = add<Text>("ShareCaption");
		stats.diamondsText = add<Text>("RunDiamonds");
		stats.doubleDiamondsButton = add<Button>("DoubleDiamonds");

		NotificationsButton notificationsButton = add<NotificationsButton>("NotificationsButton");
		notificationsButton.gameObject.AddComponent<Image>();
		notificationsButton.onSprite = new Sprite { name = "notificationsOn" };
		notificationsButton.offSprite = new Sprite { name = "notificationsOff" };

		// Level pieces: spikes on line 2, a platform far below the camera.
		add<Animation>("Spikes").gameObject.AddComponent<MovingSpikes>().setLineNumber(2);
		add<Camera>("MainCamera").orthographicSize = 5;
		PlatformDestroyer edge = add<PlatformDestroyer>("PlatformEdge");
		edge.transform.SetParent(add("Platform").transform);
		// The camera sits at y = 0 and orthographicSize is half the view's height, so the view
		// ends at y = -5 and the edge lies 6 units below it.
		edge.transform.position = new Vector3(0, -11, 0);

		// Both loops go over a copy, so a handler that changes the list cannot break them; every
		// Awake runs before any Start, so Start code can use the static i fields Awake sets.
		foreach (GameObject o in objects.ToArray()) o.SendMessage("Awake");
		foreach (GameObject o in objects.ToArray()) if (o) o.SendMessage("Start");
	}

	// Runs one Update on every active object.
	public static void frame() {
		foreach (GameObject o in objects.ToArray()) if (o && o.activeSelf) o.SendMessage("Update");
	}

	// Presses the Android back key for one frame.
	public static void back() {
		// The key is set for exactly one frame and cleared after, so GetKeyDown is true only in
		// that frame's Updates; GameController hands the press to its topmost popup.
		Input.keyDown = KeyCode.Escape;
		frame();
		Input.keyDown = KeyCode.None;
	}

	public static void Main() {
		load();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			if (words[0] == "frame") {
				frame();
			} else if (words[0] == "back") {
				back();
			} else if (find(words[0]) == null || words.Length < 2) {
				Console.WriteLine("usage: <object> <method> [number] | frame | back");
			} else {
				// A third word is read with the invariant culture, so a decimal point works in
				// every locale, and SendMessage converts it to the parameter's type: 'JumpSfx
				// playJump 1.2' calls playJump(1.2f).
				find(words[0]).SendMessage(words[1], words.Length > 2 ? float.Parse(words[2], CultureInfo.InvariantCulture) : null);
			}
		}
	}
}
