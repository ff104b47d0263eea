using UnityEngine;

/// <summary>
/// Classic level select: sniper levels of the current map.
/// </summary>
public class LevelS : MonoBehaviour {
	public static LevelS levelScript;
	public GameObject levelObj;

	void Awake() {
		levelScript = this;
	}

	public void ShowLevelS(bool bShow) {
		if (bShow) {
			GameR.SetGameState(GameState.LEVEL);
			Menu.menuScript.ShowMenu(false);
			Store.storeScript.ShowStore(false, GameState.LEVEL);
		}
		levelObj.SetActive(bShow);
	}

	public void LevelBtnResponse() {
		if ("Back".Equals(BtnClick.btnname)) {
			ShowLevelS(false);
			Store.storeScript.ShowStore(true, GameState.MAP);
		} else if (BtnClick.btnname.StartsWith("Level")) {
			// "Level3" picks level 3, once the best level reached on this map is at least 3.
			int level = int.Parse(BtnClick.btnname.Replace("Level", string.Empty));
			if (level <= GameR.modeManager.getSniperModeLevel(GameR.mapManager.curMapIndex - 1)) {
				GangsterManagerS.curSelectLevel = level;
			}
		}
	}
}
