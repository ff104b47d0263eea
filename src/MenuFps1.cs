using UnityEngine;

/// <summary>
/// Main menu of the new store; its buttons are StoreFps1.OnClick buttons.
/// </summary>
public class MenuFps1 : MonoBehaviour {
	public static MenuFps1 menuScript;
	public GameObject menuObj;

	void Awake() {
		menuScript = this;
	}

	public void ShowMenu() {
		GameR.SetGameState(GameState.MENU);
		menuObj.SetActive(true);
	}
}
