using UnityEngine;

/// <summary>
/// The loading screen shown at start-up.
/// </summary>
public class Loading : MonoBehaviour {
	public static Loading loadScript;
	public GameObject loadingObj;

	void Awake() {
		loadScript = this;
	}

	/// <summary>
	/// Hides the loading screen half a second later.
	/// </summary>
	public void HideLoadingDeleay() {
		Invoke("HideLoading", 0.5f);
	}

	void HideLoading() {
		loadingObj.SetActive(false);
	}
}
