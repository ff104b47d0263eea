using UnityEngine;

/// <summary>
/// Briefing before a hostage rescue; its start button loads the map as the store's PlayBtn does.
/// </summary>
public class LevelInfoFps1 : MonoBehaviour {
	public static LevelInfoFps1 levelInfoFps1;
	public GameObject infoObj;

	void Awake() {
		levelInfoFps1 = this;
	}

	public void ShowLevelInfo(bool bShow) {
		infoObj.SetActive(bShow);
	}

	public void StartBtnResponse() {
		ShowLevelInfo(false);
		StoreFps1.storeScript.StartCoroutine("loadScene");
		StoreFps1.storeScript.ShowProgressUI();
	}
}
