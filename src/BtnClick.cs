using UnityEngine;

/// <summary>
/// On every button: records the name of the button pressed, which the screens' handlers read.
/// </summary>
public class BtnClick : MonoBehaviour {
	public static string btnname;

	void OnClick() {
		btnname = gameObject.name;
	}
}
