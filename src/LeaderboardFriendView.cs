/*
 * Shows the friends leaderboard by activating its own object only.
 */
using UnityEngine;

public class LeaderboardFriendView : MonoBehaviour {

	public void show() {
		gameObject.SetActive(true);
	}
}
