using UnityEngine;

/// <summary>
/// A short message over the screen, hidden again two seconds later.
/// </summary>
public class ShowMessage : MonoBehaviour {
	public static ShowMessage msg;
	public UILabel msgLabel;

	void Awake() {
		msg = this;
	}

	public void showMsg(string text) {
		msgLabel.text = text;
		msgLabel.gameObject.SetActive(true);
		Invoke("HideMsg", 2f);
	}

	void HideMsg() {
		msgLabel.gameObject.SetActive(false);
	}
}
