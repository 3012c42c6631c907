using System;
using UnityEngine;

public class GiftController : MonoBehaviour {

	public int freeGiftDiamonds;
	public float hoursToNextFreeGift;
	public GiftRewardController giftRewardController;

	private int bookedDiamonds;

	// Books the reward; obtainBookedReward credits it as the reward popup shows it.
	public void openGift() {
		bookedDiamonds = freeGiftDiamonds;
		Prefs.saveNextGiftTime(DateTime.UtcNow.AddHours(hoursToNextFreeGift));
		giftRewardController.show(GiftModel.GiftType.Free, bookedDiamonds);
	}

	public void obtainBookedReward() {
		DiamondsModel.i.addDiamonds(bookedDiamonds);
		bookedDiamonds = 0;
	}
}
