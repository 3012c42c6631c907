/*
 * Plays one ambient clip at a time through the AudioSource on the same object. Each play method
 * swaps that source's clip and restarts it, so a new sound cuts off the one playing. Awake must
 * run before any call, since it sets i and fetches the source.
 */
using UnityEngine;

public class AmbientSfxController : MonoBehaviour {

	public static AmbientSfxController i;

	public AudioClip wooshClip;
	public AudioClip hoorayClip;
	public AudioClip openGiftClip;
	public AudioClip magicDustClip;
	public AudioClip unlockClip;
	public AudioClip fanfareClip;

	private AudioSource audioSource;

	void Awake() {
		i = this;
		audioSource = GetComponent<AudioSource>();
	}

	private void play(AudioClip clip) {
		audioSource.clip = clip;
		audioSource.Play();
	}

	public void playWooshSound() {
		play(wooshClip);
	}

	public void playHooraySound() {
		play(hoorayClip);
	}

	public void playOpenGiftSound() {
		play(openGiftClip);
	}

	public void playMagicDustSound() {
		play(magicDustClip);
	}

	public void playUnlockSound() {
		play(unlockClip);
	}

	public void playFanfareSound() {
		play(fanfareClip);
	}

	public void stopSound() {
		audioSource.Stop();
	}
}
