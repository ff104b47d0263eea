using UnityEngine;

/// <summary>
/// Classic main menu. Exit quits; its other buttons are Store buttons, and a button that opens a
/// store tab closes the menu.
/// </summary>
public class Menu : MonoBehaviour {
	public static Menu menuScript;
	public GameObject menuObj;

	void Awake() {
		menuScript = this;
	}

	void Start() {
		ShowMenu(true);
	}

	public void ShowMenu(bool bShow) {
		if (bShow) {
			GameR.SetGameState(GameState.MENU);
		}
		menuObj.SetActive(bShow);
	}

	public void MenuBtnResponse() {
		if ("Exit".Equals(BtnClick.btnname)) {
			Application.Quit();
		} else if (Store.storeScript.StoreBtnResponse()) {
			ShowMenu(false);
		}
	}
}
