using UnityEngine;
using System.Collections;

/// <summary>
/// Menu scene: fetches the cross-promotion list at start and saves each listed ad's image.
/// </summary>
public class GameBtnManager : MonoBehaviour {
	public static GameBtnManager gameBtnManager;

	void Start() {
		gameBtnManager = this;
		StartCoroutine(new AdsWL().getAds());
	}

	public void DownloadImg() {
		foreach (GameWL gameWL in AdsWL.gameWLManager.gameWLs) {
			StartCoroutine(downloadImg(gameWL));
		}
	}

	private IEnumerator downloadImg(GameWL gameWL) {
		WWW www = new WWW(gameWL.img);
		yield return www;
		if (www.error != null) {
			Debug.Log(www.error);
		} else {
			FileManager fm = new FileManager();
			fm.SaveNativeFile(www.bytes, fm.PathForFile(gameWL.filename));
		}
	}
}
