using UnityEngine;

/// <summary>
/// Map scene: publishes the sounds on its object for the results screen.
/// </summary>
public class GamePlayR : MonoBehaviour {
	public static GameSoundResR gameSoundResPlay;

	void Awake() {
		gameSoundResPlay = GetComponent<GameSoundResR>();
	}
}
