using UnityEngine;

/// <summary>
/// The prompt asking the player to rate the game.
/// </summary>
public class PlayRateFps1 : MonoBehaviour {
	public static PlayRateFps1 playRateScript;
	public GameObject rateObj;

	void Awake() {
		playRateScript = this;
	}

	public void ShowPlayRate() {
		rateObj.SetActive(true);
	}
}
