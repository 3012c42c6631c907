/*
 * Drives the main menu screen: on show it refreshes the character and shield preview and the
 * notification marks, and lays out the Hard and Time Attack mode buttons as locked or unlocked. It
 * also plays any pending unlocks earned through achievements. Clicks are gated by the private
 * inputReceiver flag. Many handlers clear that flag before opening another screen or an unlock
 * sequence, and it stays cleared until unblockInput is called. Unlocking a mode, by diamonds or by
 * a pending flag, shares one path: record the achievement, refresh the other mode's button,
 * trigger the animator and open ModeUnlockController. Sounds and dialogs go through singletons
 * such as AmbientSfxController, Notifications and Prefs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class MainMenuController : MonoBehaviour {
	
	/// <summary>
	/// Set by the first instance to run Awake; later instances leave it unchanged.
	/// </summary>
	public static MainMenuController i;
	
	[Header("Config")]
	public Color colorPositive;
	public Color colorNegative;
	public string hardModeUnlockDescription;
	public string timeAttackUnlockDescription;
	public string unlockForDiamondsDescription;
	public string hardModeUnlockProgressFormat;
	public string timeAttackUnlockProgressFormat;
	
	[Header("Anchors")]
	public Animator animator;
	public GameController gameController;
	public GameMenuController gameMenuController;
	public CustomizeCharacterController customizeCharacterController;
	public ModeUnlockController modeUnlockController;
	public GiftRewardController giftRewardController;
	public GiftController giftController;
	public CharactersModel charactersModel;
	public ShieldVisualModel shieldVisualModel;
	public Image currentCharacterImage;
	public Image currentShieldImage;
	public SkillsModel skillsModel;
	public DiamondsModel diamondsModel;
	public GameObject customizeMark;
	public GameObject upgradeMark;
	public SpecialOfferController specialOfferController;
	public LeaderboardFriendView leaderboardFriendView;

	[Header("Hard Mode Stuff")]
	public GameObject hardModeButtonUnlocked;
	public GameObject hardModeButtonLocked;
	public Button hardModeLockedButton;
	public Text hardModeButtonProgress;
	public Text hardModeButtonLine1;
	public Text hardModeButtonLine2;
	public Image hardModeButtonProgressBar;

	[Header("Time Attack Stuff")]
	public GameObject timeAttackButtonUnlocked;
	public GameObject timeAttackButtonLocked;
	public Button timeAttackLockedButton;
	public Text timeAttackButtonProgress;
	public Text timeAttackButtonLine1;
	public Text timeAttackButtonLine2;
	public Image timeAttackButtonProgressBar;

	/// <summary>
	/// Defaults to false, so guarded click handlers ignore input until unblockInput has been called
	/// at least once.
	/// </summary>
	private bool inputReceiver;

	private string ANIM_PREF_SHOW_KEY="show";

	void Awake () {

		if (!i) {
			i = this;
		}

	}

	/// <summary>
	/// Returns the sprite's own origin as a normalized pivot. Extents are half the size, so
	/// center/extents/2 equals center/size. Example: a sprite 2 units wide whose bounds center sits
	/// at x 0.5 gives -0.25 + 0.5 = 0.25.
	/// </summary>
	private Vector2 getSpritePivot(Sprite sprite) {
		Bounds bounds = sprite.bounds;
		float x = -bounds.center.x/bounds.extents.x/2 + 0.5f;
		float y = -bounds.center.y/bounds.extents.y/2 + 0.5f;
		return new Vector2(x, y);
	}

	public void updateCurrentCharacter() {
		currentCharacterImage.sprite = charactersModel.getCurrentItem().getSprite();
		// The shield overlay is shown only while the shield has durability left.
		if (skillsModel.getShieldDurability() > 0) {
			Sprite sprite = shieldVisualModel.getCurrentItem().getSprite();
			// Setting the image pivot to the sprite's own pivot keeps the shield lined up with the
			// character after SetNativeSize resizes it around that pivot.
			Vector2 pivot = getSpritePivot(sprite);
			currentShieldImage.sprite = sprite;
			currentShieldImage.GetComponent<RectTransform>().pivot = pivot;
			currentShieldImage.SetNativeSize();
			currentShieldImage.enabled = true;
		} else {
			currentShieldImage.enabled = false;
		}

	}

	public void show() {
		updateCurrentCharacter();
		customizeMark.SetActive(Notifications.i.shouldBeMarked(Notifications.Target.Customization));
		upgradeMark.SetActive(Notifications.i.shouldBeMarked(Notifications.Target.Upgrade));

		animator.SetBool(ANIM_PREF_SHOW_KEY,true);

		setupHardModeButton();
		setupTimeAttackButton();

		// A pending unlock flag is cleared before the unlock plays, so the sequence runs only once
		// even if show is called again.
		if (Prefs.loadShowUnlockHardMode()) {
			Prefs.saveShowUnlockHardMode(false);
			unlockHardMode();
			AnalyticsManager.i.handleUnlockHard("achievement");
		}
		if (Prefs.loadShowUnlockTimeAttack()) {
			Prefs.saveShowUnlockTimeAttack(false);
			unlockTimeAttack();
			AnalyticsManager.i.handleUnlockTimeAttack("achievement");
		}


		if (canShowSpecialOfferPopup()) {
			specialOfferController.show();
		}
	}

	/// <summary>
	/// Returns false as written, so show does not open the special offer from here.
	/// </summary>
	public bool canShowSpecialOfferPopup() {
		return false;
	}

	public void setupHardModeButton() {
		AchievementHardMode achievement = Achievements.i.getHardModeAchievement();
		if (achievement.isFinished) {
			hardModeButtonUnlocked.SetActive(true);
			hardModeButtonLocked.SetActive(false);
		} else {
			// The diamond balance only changes the color of the cost line. The button stays
			// clickable, and onUnlockHardModeClick decides between buying and opening the diamond
			// shop.
			bool hasDiamonds = diamondsModel.haveDiamonds(Achievements.i.unlockHardModeCost);
			Color color = hasDiamonds ? colorPositive : colorNegative;

			hardModeButtonUnlocked.SetActive(false);
			hardModeButtonLocked.SetActive(true);

			hardModeButtonProgress.text = string.Format(hardModeUnlockProgressFormat,achievement.progress,achievement.targetScore);
			hardModeButtonLine1.text = string.Format(hardModeUnlockDescription,achievement.targetScore);
			hardModeButtonLine2.text = string.Format(unlockForDiamondsDescription,GameModel.colorToHex(color),Achievements.i.unlockHardModeCost);
			// Fills in proportion to score, for example progress 30 of target 120 gives 0.25.
			hardModeButtonProgressBar.fillAmount = (float)achievement.progress / achievement.targetScore;
		}
	}

	public void setupTimeAttackButton() {
		AchievementTimeAttack achievement = Achievements.i.getTimeAttackAchievement();
		if (achievement.isFinished) {
			timeAttackButtonUnlocked.SetActive(true);
			timeAttackButtonLocked.SetActive(false);
		} else {
			bool hasDiamonds = diamondsModel.haveDiamonds(Achievements.i.unlockTimeAttackCost);
			Color color = hasDiamonds ? colorPositive : colorNegative;

			timeAttackButtonUnlocked.SetActive(false);
			timeAttackButtonLocked.SetActive(true);

			// A progress of 0 means no qualifying time is recorded yet, so a dash is shown instead
			// of a time.
			if (achievement.progress > 0) {
				timeAttackButtonProgress.text = string.Format(timeAttackUnlockProgressFormat,achievement.progress.ToString("n2"));
			} else {
				timeAttackButtonProgress.text = "-";
			}

			timeAttackButtonLine1.text = string.Format(timeAttackUnlockDescription,achievement.targetLine,(int)Math.Round(achievement.targetTime,0));
			timeAttackButtonLine2.text = string.Format(unlockForDiamondsDescription,GameModel.colorToHex(color),Achievements.i.unlockTimeAttackCost);

			// Progress is a time, and lower is better. Example: with target 60 and best time 90,
			// this gives 1 - 30/60 = 0.5, and a time of 60 gives 1. Unity clamps fillAmount to
			// 0..1, so times above twice the target show an empty bar.
			float progress = achievement.progress == 0 ? 0 : 1 - (achievement.progress - achievement.targetTime) / achievement.targetTime;
			timeAttackButtonProgressBar.fillAmount = progress;
		}
	}

	public void timeAttackButtonSwitch() {
		timeAttackButtonUnlocked.SetActive(true);
		timeAttackButtonLocked.SetActive(false);
	}

	public void hardModeButtonSwitch() {
		hardModeButtonUnlocked.SetActive(true);
		hardModeButtonLocked.SetActive(false);
	}

	public void hide() {
		animator.SetBool(ANIM_PREF_SHOW_KEY,false);
	}
	
	public void onStartNormalGameClick() {
		startGame(GameModel.GameMode.Normal);
	}
	
	public void onStartTimeAttackGameClick(){
		startGame(GameModel.GameMode.TimeAttack);
	}
	
	public void onStartHardcoreGameClick(){
		startGame(GameModel.GameMode.Hard);
	}

	public void onUnlockHardModeClick(){
		if (!inputReceiver) {
			return;
		}
		// Diamonds are removed and logged before the unlock runs. Without enough diamonds, the
		// buy-diamonds popup opens for the full cost instead.
		if (diamondsModel.haveDiamonds(Achievements.i.unlockHardModeCost)) {
			diamondsModel.removeDiamonds(Achievements.i.unlockHardModeCost);
			AnalyticsManager.i.handleUnlockHard("diamonds");
			AnalyticsManager.i.handleDiamondSink(
				Achievements.i.unlockHardModeCost,DiamondsModel.Sink.UnlockHardMode);
			unlockHardMode();
		} else {
			gameController.showBuyDiamondsPopup(Achievements.i.unlockHardModeCost,QuickBuy.Reason.UnlockMode);
		}
	}

	private void unlockHardMode() {
		// Input stays blocked for the whole unlock sequence, until something calls unblockInput.
		blockInput();
		SocialManager.i.UpdateAchievements(AchievementEventType.UNLOCK_HARDCORE, true, 1);
		Achievements.i.getHardModeAchievement().unlock();
		// Refreshes the other mode's locked button, whose cost color depends on the current
		// diamond balance.
		setupTimeAttackButton();

		animator.SetTrigger("unlock_hard_mode");
		modeUnlockController.show(GameModel.GameMode.Hard);
		AmbientSfxController.i.playWooshSound();
		playMagicDustSound();
	}

	public void onSpecialOfferSkipClick() {
		specialOfferController.hide();
	}

	public void onFriendsClick() {
		if (!inputReceiver) {
			return;
		}
		// This handler does not block input, unlike the ones that open menus.
		leaderboardFriendView.show();
	}

	public void onUnlockModeSkipClick() {
		if (!inputReceiver) {
			return;
		}
		// Both skip handlers stop the looping sound started by playMagicDustSound during the
		// unlock or gift sequence.
		stopMagicDustSound();
		modeUnlockController.hide();
	}

	public void onGiftRewardSkipClick() {
		if (!inputReceiver) {
			return;
		}
		stopMagicDustSound();
		giftRewardController.hide();

		// After a non-Facebook gift, the local notifications prompt can appear half a second
		// later.
		if (giftRewardController.currentGiftType != GiftModel.GiftType.Facebook) {
			StartCoroutine(WaitAndShowNotificationsDialog());
		}
	}

	public void onSpecialOfferClick() {
		if (!inputReceiver) {
			return;
		}
		// Only blocks input here; no offer screen is opened by this handler.
		blockInput();
	}

	public void onGiftOpenClick() {
		if (!inputReceiver) {
			return;
		}
		blockInput();
		giftController.openGift();
	}

	public void onUnlockTimeAttackClick() {
		if (!inputReceiver) {
			return;
		}
		if (diamondsModel.haveDiamonds(Achievements.i.unlockTimeAttackCost)) {
			diamondsModel.removeDiamonds(Achievements.i.unlockTimeAttackCost);
			AnalyticsManager.i.handleUnlockTimeAttack("diamonds");
			AnalyticsManager.i.handleDiamondSink(
				Achievements.i.unlockTimeAttackCost, DiamondsModel.Sink.UnlockTimeAttackMode);
			unlockTimeAttack();
		} else {
			gameController.showBuyDiamondsPopup(Achievements.i.unlockTimeAttackCost, QuickBuy.Reason.UnlockMode);
		}
	}

	public void onCharacterCustomizationClick() {
		if (!inputReceiver) {
			return;
		}
		blockInput();
		gameMenuController.showCharacterCustomization();
	}

	public void onSkillsClick() {
		if (!inputReceiver) {
			return;
		}
		blockInput();
		gameMenuController.showSkills();
	}

	public void onShopClick() {
		if (!inputReceiver) {
			return;
		}
		blockInput();
		gameMenuController.showShop();
	}

	private void unlockTimeAttack(){
		blockInput();
		SocialManager.i.UpdateAchievements(AchievementEventType.UNLOCK_TIME_TRIAL, true, 1);
		Achievements.i.getTimeAttackAchievement().unlock();
		// Mirrors unlockHardMode: refreshes the other mode's button, then plays the unlock
		// animation and popup.
		setupHardModeButton();

		animator.SetTrigger("unlock_time_attack");
		modeUnlockController.show(GameModel.GameMode.TimeAttack);
		AmbientSfxController.i.playWooshSound();
		playMagicDustSound();
	}

	private void startGame(GameModel.GameMode gameMode) {
		// All three start buttons pass through here, so this single check gates each of them.
		if (!inputReceiver) {
			return;
		}

		GameMenuController.playClickSound();
		gameController.startGame(gameMode);
		// The character customization object is switched off once a game starts.
		customizeCharacterController.gameObject.SetActive(false);
	}

	public void playHooraySound() {
		AmbientSfxController.i.playHooraySound();
	}

	public void playJumpSound(float pitch) {
		JumpSfx.i.playJump(pitch);
	}

	public void playOpenGiftSound() {
		AmbientSfxController.i.playOpenGiftSound();
	}

	public void playWooshSound() {
		AmbientSfxController.i.playWooshSound();
	}

	public void playMagicDustSound() {
		AmbientSfxController.i.playMagicDustSound();
	}

	/// <summary>
	/// Stops the sound through AmbientSfxController.stopSound.
	/// </summary>
	public void stopMagicDustSound() {
		AmbientSfxController.i.stopSound();
	}

	public void playUnlockSound() {
		AmbientSfxController.i.playUnlockSound();
	}

	public void playFanfareSound() {
		AmbientSfxController.i.playFanfareSound();
	}

	public void blockInput() {
		inputReceiver = false;
	}

	public void unblockInput() {
		inputReceiver = true;
	}

	public void obtainBookedReward() {
		giftController.obtainBookedReward();
	}

	public void hideLocalNotificationsDialog() {
		animator.SetBool("show_notifications_dialog",false);
	}

	private void showLocalNotificationsDialog() {
		// The dialog is shown only while the player has not yet been asked about local
		// notifications.
		if (LocalNotificationsManager.i.isUnasked()) {
			animator.SetBool("show_notifications_dialog",true);
		}
	}

	/// <summary>
	/// The coroutine runs on this component, so it needs the menu object to stay active for the
	/// half second.
	/// </summary>
	private IEnumerator WaitAndShowNotificationsDialog() {
		yield return new WaitForSeconds(0.5f);
		showLocalNotificationsDialog();
	}
}
