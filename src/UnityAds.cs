/*
 * Wraps Unity Ads. Start publishes the static instance and initializes the SDK with AdsIds.unityId
 * and test mode off. ShowAds plays the "video" placement when ready and reports whether it did.
 * ShowRewordAds splits rewarded requests between AdMob and Unity Ads, each falling back to the
 * other.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour
{
	private bool enableTestMode = false;

	public  static UnityAds unityads;
	private string zoneId = "video";

	void Start ()
	{
		unityads = this;
		string gameId = AdsIds.unityId;
		Debug.Log (string.Format ("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameId, (enableTestMode ? "enabled" : "disabled")));
		Advertisement.Initialize(gameId, enableTestMode);
	}

	void Update ()
	{
	}

	public bool ShowAds()
	{
		// Reset because ShowRewordAds leaves zoneId set to "rewardedVideo".
		zoneId = "video";
		if (Advertisement.IsReady(zoneId))
		{
			Advertisement.Show(zoneId);
			return true;
		}
		return false;
	}

	public void ShowRewordAds()
	{
		zoneId = "rewardedVideo";
		// The integer Range gives 0 to 9, so values 5 to 9 send about half the calls to AdMob
		// first.
		if (Random.Range (0, 10) >= 5) {
			if (!Ads.ads.ShowAdMobRewardVideo ()) {
				ShowOptions options = new ShowOptions ();
				options.resultCallback = HandleShowResult;
				Advertisement.Show (zoneId, options);
			}
		} else {
			if (Advertisement.IsReady (zoneId)) {
				ShowOptions options = new ShowOptions ();
				options.resultCallback = HandleShowResult;
				Advertisement.Show (zoneId, options);
			} else {
				Ads.ads.ShowAdMobRewardVideo ();
			}
		}
	}

	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		// Only a finished video grants the 5000 coins; skipped or failed shows are just logged.
		case ShowResult.Finished:
			PlayerRManager.player.setCoins (PlayerRManager.player.coins+5000);
			if (Application.loadedLevel == 0) {
				ShowMessage.msg.showMsg ("Get 5000 Coins!");
				Store.storeScript.UpdateStore ();
			} else {
				ShowMessage.msg.showMsg ("Get 5000 Coins!");
				PlayUI.playUIScript.updatePlayData ();
			}
			break;
		case ShowResult.Skipped:
			Debug.LogWarning("Video was skipped.");
			break;
		case ShowResult.Failed:
			Debug.LogError("Video failed to show.");
			break;
		}
	}
}
