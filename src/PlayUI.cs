/*
 * Shows or hides the play screen, and copies the player's coins into its label on each
 * updatePlayData call.
 */
using UnityEngine;

/// <summary>
/// The map scene's play screen.
/// </summary>
public class PlayUI : MonoBehaviour {
	public static PlayUI playUIScript;
	public GameObject playObj;
	public UILabel coins;

	void Awake() {
		playUIScript = this;
	}

	public void updatePlayData() {
		coins.text = "" + PlayerRManager.player.coins;
	}

	public void ShowPlay(bool bShow) {
		playObj.SetActive(bShow);
	}
}
