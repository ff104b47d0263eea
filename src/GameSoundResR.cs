/*
 * Plays each of one scene's sound effects through the shared audioSource; Awake publishes the
 * instance both in its own static and in GameR.
 */
using UnityEngine;

/// <summary>
/// The scene's sound effects, played through one AudioSource.
/// </summary>
public class GameSoundResR : MonoBehaviour {
	/// <summary>
	/// Reassigned on each scene build, so it holds the latest instance.
	/// </summary>
	public static GameSoundResR gameSoundRes;
	public AudioSource audioSource;
	public AudioClip buttonClick, equip, buyBullet, win, lost;

	void Awake() {
		gameSoundRes = this;
		GameR.gameSoundRes = this;
	}

	public void ButtonClick() {
		audioSource.PlayOneShot(buttonClick);
	}

	public void PlayEquip() {
		audioSource.PlayOneShot(equip);
	}

	public void PlayBuyBullet() {
		audioSource.PlayOneShot(buyBullet);
	}

	public void PlayWin() {
		audioSource.PlayOneShot(win);
	}

	public void PlayLost() {
		audioSource.PlayOneShot(lost);
	}
}
