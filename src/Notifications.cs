/*
 * Persistent singleton that decides which menu buttons carry a "new" mark. Some messages come from
 * live state (free gift, pending mode unlock). Others also need a seen flag, stored in Prefs and
 * indexed by the Message enum. visitMessage sets a flag once its message has actually been shown.
 */
using System;
using UnityEngine;

public class Notifications : MonoBehaviour {

	public enum Target {
		BackToMenu,
		Customization,
		Characters,
		Shields,
		Trails,
		Upgrade
	}

	public enum Message {
		FreeGift,
		ModeUnlocked,
		ShieldsUnlocked, 
		FirstCharacter,
		FirstTrail,
		FirstUpgrade
	}
	
	public static Notifications i;
	
	/// <summary>
	/// One flag per Message value, indexed by casting the enum to int; true means already seen.
	/// </summary>
	private bool[] messagesStatus;

	void Awake () {
		if (!i) {
			i = this;
			// The first instance survives scene loads and loads the flags once; any later
			// duplicate destroys itself.
			DontDestroyOnLoad(gameObject);
			i.messagesStatus = Prefs.loadNotificationMessages(6);
		} else {
			Destroy(gameObject);
		}
	}
	
	public bool shouldBeMarked(Target target) {
		// A parent target is marked when any of its child messages is active. Customization, for
		// example, lights up for a first character, a first trail or unlocked shields.
		return (target == Target.BackToMenu   && (shouldBeMarked(Message.FreeGift) ||
	                                               shouldBeMarked(Message.FirstCharacter) ||
	                                               shouldBeMarked(Message.FirstTrail) ||
	                                               shouldBeMarked(Message.ModeUnlocked))) ||
			(target == Target.Customization && (shouldBeMarked(Message.FirstCharacter) ||
			                                    shouldBeMarked(Message.FirstTrail) ||
			                                    shouldBeMarked(Message.ShieldsUnlocked))) ||
			(target == Target.Characters    && shouldBeMarked(Message.FirstCharacter)) ||
			(target == Target.Shields       && shouldBeMarked(Message.ShieldsUnlocked)) ||
			(target == Target.Trails        && shouldBeMarked(Message.FirstTrail));
	}
	
	private bool shouldBeMarked(Message message) {
		bool result = false;
		switch (message) {
			case Message.ModeUnlocked:
				result = isModeUnlocked();
				break;
			case Message.FreeGift:
				result = isFreeGift();
				break;
			case Message.FirstCharacter:
				result = isFirstCharacter();
				break;
			case Message.FirstTrail:
				result = isFirstTrail();
				break;
			case Message.ShieldsUnlocked:
				result = isShieldsUnlocked();
				break;
		}
		return result;
	}
	
	private bool isModeUnlocked() {
		return Prefs.loadShowUnlockTimeAttack() || Prefs.loadShowUnlockHardMode();
	}

	private bool isFreeGift() {
		return GiftModel.i.isFreeGiftAvailable();
	}

	public bool isFirstCharacter() {
		// True while the message is unseen, the player owns no more than the starting characters,
		// and can afford the item whose id equals the starting count. Example: with 3 starting
		// characters, item id 3's cost is checked.
		return messagesStatus[(int)Message.FirstCharacter] == false &&
		        CharactersModel.i.getUnlockedItemsId().Count <= GameModel.initialCharactersCount &&
		        DiamondsModel.i.haveDiamonds(CharactersModel.i.getItemById(GameModel.initialCharactersCount).getCost());
	}
	
	public bool isFirstTrail() {
		return messagesStatus[(int)Message.FirstTrail] == false &&
		       TrailsModel.i.getUnlockedItemsId().Count <= GameModel.initialTrailsCount &&
		       DiamondsModel.i.haveDiamonds(TrailsModel.i.getItemById(GameModel.initialTrailsCount).getCost());
	}

	public bool isShieldsUnlocked() {
		// Shields count as unlocked once the shield skill has any level above 0.
		return messagesStatus[(int)Message.ShieldsUnlocked] == false && SkillsModel.i.shieldSkillDef.getLevel() > 0;
	}

	private void markAsSeen(Message message) {
		messagesStatus[(int)message] = true;
		Prefs.saveNotificationMessages(messagesStatus);
	}

	public bool visitMessage(Message message) {
		// Only messages backed by a seen flag can be visited. The flag is saved only if the
		// message was active, and the return value says whether that happened.
		if((message == Message.FirstCharacter && isFirstCharacter()) ||
		   (message == Message.FirstTrail && isFirstTrail()) ||
		   (message == Message.ShieldsUnlocked && isShieldsUnlocked())) {
			markAsSeen(message);
			return true;
		}
		return false;
	}
}
