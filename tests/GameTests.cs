/*
 * Tests the menu, stats screen, notification marks, music and level objects. Each test starts from
 * a freshly loaded scene and asserts on what the UI components write to the console, which is
 * captured into screen. The constructor wipes PlayerPrefs and redirects the console before every
 * test. The helpers re-resolve objects by name, so they see the current scene after each
 * Scene.load. Parallel runs are disabled because all tests share the console, the prefs file and
 * static singletons.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's scene on empty PlayerPrefs; the screen is what the stand-in prints.
public class GameTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets an empty writer.
	/// </summary>
	private StringWriter screen = new StringWriter();
	/// <summary>
	/// Expression-bodied, so each read fetches the singleton again and follows the controller
	/// created by the latest Scene.load.
	/// </summary>
	private MainMenuController menu => MainMenuController.i;
	private NormalStatsController stats => find("Stats").GetComponent<NormalStatsController>();
	/// <summary>
	/// Both flags are read straight from animator parameters, so they reflect the last state the
	/// controllers set.
	/// </summary>
	private bool dialog => menu.animator.GetBool("show_notifications_dialog");
	private bool modeUnlockShown => find("ModeUnlock").GetComponent<Animator>().GetBool("unlock_mode_show");

	/// <summary>
	/// Deleting the prefs file before loading gives every test a new player's empty PlayerPrefs;
	/// File.Delete does not throw when the file is absent.
	/// </summary>
	public GameTests() {
		File.Delete("PlayerPrefs.txt");
		System.Console.SetOut(screen);
	}

	private static GameObject find(string name) => Scene.find(name);
	private static string text(string name) => find(name).GetComponent<Text>().text;
	private static Image image(string name) => find(name).GetComponent<Image>();
	private static AudioSource audio(string name) => find(name).GetComponent<AudioSource>();

	/// <summary>
	/// Menu handlers ignore clicks until unblockInput is called; the hard-mode unlock test shows
	/// this.
	/// </summary>
	private void unblocked() {
		Scene.load();
		menu.unblockInput();
	}

	[Fact]
	public void menuShowsANewPlayersCharacterAndLockedModes() {
		Scene.load();
		Assert.True(menu.animator.GetBool("show"));
		Assert.Equal("character0", image("CurrentCharacter").sprite.name);
		Assert.False(image("CurrentShield").enabled);
		// A new player's highscore of 0 against a target of 100 gives this label, and 0 diamonds
		// against a cost of 40 shows the price without the green colour.
		Assert.Equal("0 / 100", text("HardModeProgress"));
		Assert.Equal("or unlock for <color=#CC0000>40</color> diamonds", text("HardModeLine2"));
		Assert.Equal("-", text("TimeAttackProgress"));
		Assert.Equal(0, image("TimeAttackBar").fillAmount);
	}

	[Fact]
	public void lockedModesShowProgressAndAffordabilityAndTheShieldItsDurability() {
		Prefs.saveShieldLevel(1);
		Prefs.saveHighscore(30);
		Prefs.saveBestTime(75);
		Prefs.saveDiamonds(60);
		Scene.load();
		// Highscore 30 against the 100 target gives a fill of 30 / 100 = 0.3. The 60 saved
		// diamonds cover the 40 price, so the green colour appears.
		Assert.Equal(0.3f, image("HardModeBar").fillAmount, 3);
		Assert.Contains("#00CC00", text("HardModeLine2"));
		Assert.Equal("best 75.00 s", text("TimeAttackProgress"));
		// A best time of 75 gives a fill of 0.75.
		Assert.Equal(0.75f, image("TimeAttackBar").fillAmount, 3);
		Assert.True(image("CurrentShield").enabled);
		Assert.Equal(0.5f, find("CurrentShield").GetComponent<RectTransform>().pivot.y);
	}

	[Theory]
	[InlineData("onStartNormalGameClick", "normal")]
	[InlineData("onStartTimeAttackGameClick", "timeAttack")]
	[InlineData("onStartHardcoreGameClick", "hard")]
	public void startingARunPlaysTheModesMusic(string click, string clip) {
		unblocked();
		find("MainMenu").SendMessage(click);
		Assert.True(audio("ClickSfx").isPlaying);
		Assert.False(menu.animator.GetBool("show"));
		Assert.Equal(clip, audio("Music").clip.name);
		Assert.False(find("Customization").activeSelf);
	}

	[Fact]
	public void unlockingHardModeSpendsDiamondsForGoodOnceInputIsUnblocked() {
		Prefs.saveDiamonds(50);
		Scene.load();
		// Input is still blocked here, so neither click has any effect: no music starts and no
		// diamonds are spent.
		menu.onStartNormalGameClick();
		menu.onUnlockHardModeClick();
		Assert.False(audio("Music").isPlaying);
		Assert.Equal(50, Prefs.loadDiamonds());
		menu.unblockInput();
		menu.onUnlockHardModeClick();
		// Once input is unblocked, the same click takes the price: 50 − 40 = 10.
		Assert.Equal(10, Prefs.loadDiamonds());
		Assert.Equal("Hard mode unlocked!", text("ModeUnlockLabel"));
		Assert.Contains("UNLOCK_HARDCORE", screen.ToString());
		// Reloading proves the unlock was saved to prefs and not kept only in memory.
		Scene.load();
		Assert.True(find("HardModeUnlocked").activeSelf);
	}

	[Fact]
	public void tooFewDiamondsSpendNothingAndShowWhatIsMissing() {
		Prefs.saveDiamonds(25);
		unblocked();
		menu.onUnlockTimeAttackClick();
		Assert.Equal(25, Prefs.loadDiamonds());
		Assert.False(Achievements.i.getTimeAttackAchievement().isFinished);
		// The 25 saved plus the 35 shown as missing gives a time-attack price of 60.
		Assert.Equal("35", text("QuickBuyMissing"));
	}

	[Fact]
	public void pendingUnlockPlaysOnceAtMenuShow() {
		// A saved pending-unlock flag makes the scene show the popup and finish the achievement as
		// soon as it loads.
		Prefs.saveShowUnlockTimeAttack(true);
		Scene.load();
		Assert.True(Achievements.i.getTimeAttackAchievement().isFinished);
		Assert.Equal("Time attack unlocked!", text("ModeUnlockLabel"));
		menu.unblockInput();
		menu.onUnlockModeSkipClick();
		// Showing the menu again after skipping must not replay the popup, so the pending flag is
		// consumed.
		menu.show();
		Assert.False(modeUnlockShown);
	}

	[Fact]
	public void modeUnlockPopupPausesMusicUntilTheBackKey() {
		unblocked();
		Music.i.play(GameModel.GameMode.Normal);
		find("ModeUnlock").GetComponent<ModeUnlockController>().show(GameModel.GameMode.Hard);
		Assert.False(audio("Music").isPlaying);
		// Scene.back simulates the back key; closing the popup has to resume the music it paused.
		Scene.back();
		Assert.False(modeUnlockShown);
		Assert.True(audio("Music").isPlaying);
	}

	[Fact]
	public void backKeyReachesOnlyTheLastRegisteredPopup() {
		unblocked();
		find("ModeUnlock").GetComponent<ModeUnlockController>().show(GameModel.GameMode.Hard);
		// The quick-buy popup registers after the mode-unlock popup. Back closes only the
		// quick-buy popup and leaves the unlock popup showing.
		GameController.i.showBuyDiamondsPopup(40, QuickBuy.Reason.UnlockMode);
		Scene.back();
		Assert.False(find("QuickBuy").activeSelf);
		Assert.True(modeUnlockShown);
	}

	[Theory]
	[InlineData("onCharacterCustomizationClick", "Customization")]
	[InlineData("onSkillsClick", "Skills")]
	[InlineData("onShopClick", "Shop")]
	[InlineData("onFriendsClick", "Friends")]
	public void menuOpensItsScreens(string click, string screen) {
		unblocked();
		find("MainMenu").SendMessage(click);
		Assert.True(find(screen).activeSelf);
		// Of the four screens, only Friends keeps the main menu shown.
		Assert.Equal(screen == "Friends", menu.animator.GetBool("show"));
	}

	[Fact]
	public void specialOfferSkipHidesIt() {
		Scene.load();
		menu.specialOfferController.show();
		menu.onSpecialOfferSkipClick();
		Assert.False(find("SpecialOffer").activeSelf);
	}

	[Fact]
	public void freeGiftIsCreditedOnceThenAsksForNotifications() {
		unblocked();
		menu.onGiftOpenClick();
		Assert.Equal("50", text("GiftRewardDiamonds"));
		Assert.False(GiftModel.i.isFreeGiftAvailable());
		// Calling this twice credits the booked 50 only once.
		menu.obtainBookedReward();
		menu.obtainBookedReward();
		Assert.Equal(50, Prefs.loadDiamonds());
		menu.unblockInput();
		menu.onGiftRewardSkipClick();
		Assert.False(find("GiftReward").activeSelf);
		Assert.True(dialog);
		menu.hideLocalNotificationsDialog();
		Assert.False(dialog);
	}

	[Fact]
	public void noNotificationsDialogAfterAFacebookGiftOrOnceAsked() {
		unblocked();
		menu.giftRewardController.show(GiftModel.GiftType.Facebook, 5);
		menu.onGiftRewardSkipClick();
		Assert.False(dialog);
		// With local notifications disabled, the dialog is not offered even after a free gift.
		LocalNotificationsManager.i.isEnabled = false;
		menu.giftController.openGift();
		menu.onGiftRewardSkipClick();
		Assert.False(dialog);
	}

	[Fact]
	public void notificationsButtonFlipsTheSavedSetting() {
		Scene.load();
		// Starting from empty prefs, one click ends with the notificationsOn sprite after a
		// reload. This shows the toggle is saved.
		find("NotificationsButton").SendMessage("onClick");
		Scene.load();
		Assert.Equal("notificationsOn", image("NotificationsButton").sprite.name);
	}

	[Fact]
	public void aVisitedMarkStaysSeenAfterARestart() {
		Prefs.saveDiamonds(30);
		Scene.load();
		Assert.True(find("CustomizeMark").activeSelf);
		// Visiting a message for the first time returns true, and the seen state survives a
		// reload. Trails stay marked because they are a separate target.
		Assert.True(Notifications.i.visitMessage(Notifications.Message.FirstCharacter));
		Scene.load();
		Assert.False(Notifications.i.shouldBeMarked(Notifications.Target.Characters));
		Assert.True(Notifications.i.shouldBeMarked(Notifications.Target.Trails));
	}

	[Fact]
	public void marksFollowTheirConditions() {
		Scene.load();
		Notifications marks = Notifications.i;
		Assert.True(marks.shouldBeMarked(Notifications.Target.BackToMenu));
		Assert.False(marks.visitMessage(Notifications.Message.ShieldsUnlocked));
		Prefs.saveShieldLevel(1);
		Prefs.saveDiamonds(30);
		// Prefs change after the load, and the marks below reflect them without a reload.
		Prefs.saveUnlockedItems("CharactersModel", new List<int> { 0, 1 });
		Assert.True(marks.shouldBeMarked(Notifications.Target.Shields));
		Assert.False(marks.shouldBeMarked(Notifications.Target.Characters));
		Assert.False(marks.shouldBeMarked(Notifications.Target.Upgrade));
	}

	[Fact]
	public void musicStopsPausesResumesAndSetsVolume() {
		Scene.load();
		Music.i.play(GameModel.GameMode.Hard);
		Music.i.pause();
		Music.i.unpause();
		Assert.True(audio("Music").isPlaying);
		Music.i.stop();
		Assert.False(audio("Music").isPlaying);
		Music.i.setVolume(0.3f);
		Assert.Equal(0.3f, audio("Music").volume);
	}

	[Fact]
	public void statsShowAHighscoreAndDoubleDiamondsThroughAnAd() {
		unblocked();
		ScoreModel.i.setScore(120);
		stats.show();
		Assert.Equal("120", text("Score"));
		Assert.Equal("Highscore", text("ShareCaption"));
		Assert.True(find("Confetti").activeSelf);
		stats.onClickDoubleDiamonds();
		// The saved total is 7 while the run label reads 14 after the ad doubling.
		Assert.Equal(7, Prefs.loadDiamonds());
		Assert.Equal("14", text("RunDiamonds"));
		Scene.back();
		Assert.True(menu.animator.GetBool("show"));
	}

	[Fact]
	public void statsWithoutAHighscoreOrPickupsOfferNeitherAndRestartTheMode() {
		Prefs.saveHighscore(200);
		Scene.load();
		GameController.i.startGame(GameModel.GameMode.TimeAttack);
		// The music is stopped first, so the restart below must start it again for the mode it
		// restarts.
		Music.i.stop();
		// With no diamond pickups in the run, the double-diamonds offer stays hidden.
		GameStats.i.runPickupDiamond = 0;
		ScoreModel.i.setScore(120);
		stats.show();
		Assert.Equal("200", text("BestScore"));
		Assert.Equal("Share", text("ShareCaption"));
		Assert.False(find("Confetti").activeSelf);
		Assert.False(find("DoubleDiamonds").activeSelf);
		stats.restartGame();
		Assert.True(audio("Music").isPlaying);
		Assert.Equal("timeAttack", audio("Music").clip.name);
	}

	[Fact]
	public void spikesHideOnceOnTheLineBeforeTheirsThenGo() {
		Scene.load();
		Scene.frame();
		GameController.i.setCurrentLine(1);
		Scene.frame();
		Scene.frame();
		// Across three frames on the line before theirs, the hide animation starts exactly once.
		Assert.Single(screen.ToString().Split('\n'), line => line.StartsWith("Spikes play moving_spikes_hide"));
		// The animation's end callback removes the spikes object.
		find("Spikes").SendMessage("onHidden");
		Assert.Null(find("Spikes"));
	}

	[Fact]
	public void explodedSpikesDoNotHide() {
		Scene.load();
		GameObject spikes = find("Spikes");
		spikes.GetComponent<MovingSpikes>().explode();
		GameController.i.setCurrentLine(1);
		// Update is called directly, so the check runs once after the explosion.
		spikes.SendMessage("Update");
		Assert.DoesNotContain("moving_spikes_hide", screen.ToString());
	}

	[Fact]
	public void platformGoesOnceFiveUnitsBelowTheCameraBottom() {
		Scene.load();
		// The camera at y 20 with orthographic size 8 has its bottom at 12, so the limit is 12 − 5
		// = 7. The edge at 7 keeps the platform, and the edge at 6.9 removes it.
		Camera.main.transform.position = new Vector3(0, 20, 0);
		Camera.main.orthographicSize = 8;
		find("PlatformEdge").transform.position = new Vector3(0, 7, 0);
		Scene.frame();
		Assert.NotNull(find("Platform"));
		find("PlatformEdge").transform.position = new Vector3(0, 6.9f, 0);
		Scene.frame();
		Assert.Null(find("Platform"));
	}

	[Theory]
	[InlineData("playHooraySound", "hooray")]
	[InlineData("playOpenGiftSound", "openGift")]
	[InlineData("playWooshSound", "woosh")]
	[InlineData("playMagicDustSound", "magicDust")]
	[InlineData("playUnlockSound", "unlock")]
	[InlineData("playFanfareSound", "fanfare")]
	public void menuSoundsPlayTheirClips(string method, string clip) {
		// Every menu sound plays on the shared AmbientSfx source, so each call swaps that source's
		// clip. The jump sound uses its own source, whose pitch is set by the argument.
		Scene.load();
		find("MainMenu").SendMessage(method);
		Assert.Equal(clip, audio("AmbientSfx").clip.name);
		menu.stopMagicDustSound();
		Assert.False(audio("AmbientSfx").isPlaying);
		menu.playJumpSound(1.5f);
		Assert.Equal(1.5f, audio("JumpSfx").pitch);
	}
}
