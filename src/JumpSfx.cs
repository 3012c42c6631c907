/*
 * Replays the jump sound at the given pitch, which stays set for later plays.
 */
using UnityEngine;

public class JumpSfx : MonoBehaviour {

	public static JumpSfx i;

	private AudioSource audioSource;

	void Awake() {
		i = this;
		audioSource = GetComponent<AudioSource>();
	}

	public void playJump(float pitch) {
		audioSource.pitch = pitch;
		audioSource.Play();
	}
}
