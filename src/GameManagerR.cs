using UnityEngine;

/// <summary>
/// The map scene's round: whether it was won, the coins it rewards and the rounds played.
/// </summary>
public class GameManagerR : MonoBehaviour {
	public static int rewardCoins;
	public static int ydCount;
	public bool bWin;
	public GameObject effect;

	void Awake() {
		GameR.gameManager = this;
	}

	/// <summary>
	/// Counts a played round; once one is played, Play may show any ad network.
	/// </summary>
	public void AddYDCount() {
		ydCount++;
		Ads.HasPlayedGame = true;
	}

	public void ClearEffect() {
		effect.SetActive(false);
	}
}
