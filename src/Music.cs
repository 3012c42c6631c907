/*
 * Singleton music player that picks a clip per game mode and wraps play, stop, pause and volume on
 * one AudioSource read from the same object.
 */
using UnityEngine;

public class Music : MonoBehaviour {

    public static Music i;

	public AudioClip menuClip;
	public AudioClip normalModeClip;
	public AudioClip hardModeClip;
	public AudioClip timeAttackClip;

    private AudioSource audioSource;

    void Awake() {
        // Each Awake overwrites the instance, so the latest Music object is the one other code
        // reaches.
        i = this;
        audioSource = GetComponent<AudioSource>();
    }

	public void play(GameModel.GameMode gameMode) {
		AudioClip clip;
		switch (gameMode) {
			case GameModel.GameMode.Normal:
				clip = normalModeClip;
				break;
			case GameModel.GameMode.Hard:
				clip = hardModeClip;
				break;
			case GameModel.GameMode.TimeAttack:
				clip = timeAttackClip;
				break;
			// Any mode without its own case, including the menu, falls back to the menu clip.
			default:
				clip = menuClip;
				break;
		}
		audioSource.clip = clip;
		audioSource.Stop();
		// The new clip starts one second after the call; stopping first also ends any clip already
		// playing.
		audioSource.PlayDelayed(1);
	}

    public void stop() {
        audioSource.Stop();
    }

    public void pause() {
        audioSource.Pause();
    }

    public void unpause() {
        audioSource.UnPause();
    }

	public void setVolume(float volume) {
		audioSource.volume = volume;
	}

}
