using UnityEngine;

/// <summary>
/// The in-round result banners, shown or hidden one by one.
/// </summary>
public class QDT : MonoBehaviour {
	public static QDT qdt;
	public GameObject winObj, lostObj;

	void Awake() {
		qdt = this;
	}

	public void ShowResult(bool bWin, bool bLost) {
		winObj.SetActive(bWin);
		lostObj.SetActive(bLost);
	}
}
