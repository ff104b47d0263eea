/*
 * Manages banner, interstitial and rewarded-video ads, with AdMob first and Chartboost and Unity
 * Ads as fallbacks. Start publishes the instance in the static ads field, then creates the bottom
 * banner, the first interstitial and the rewarded video. Interstitials rotate through three static
 * slots: showing one slot requests a fresh ad for another, and when no slot is ready a third slot
 * is requested while another network is tried. showAllAds, or getShowAdsIndex followed by
 * ShowAllAdsByIndex, picks Chartboost or AdMob by a coin flip kept in rV. The first pick is forced
 * to AdMob while showAdsCount is zero.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.UI;
using System;
using ChartboostSDK;

public class Ads : MonoBehaviour {
	public const string BANNERID = "ADMOB_BANNER_ID";
	public const string INTERSID = "ADMOB_INTERSTITIAL_ID";
	/// <summary>
	/// Set in Start and read by other scripts, so it is null until this component has started.
	/// </summary>
	public static Ads ads;

	public static bool HasPlayedGame;
	public static bool LoadingAdsShowed;
	/// <summary>
	/// Stays true until the primary interstitial first loads, so the loading screen is hidden only
	/// once.
	/// </summary>
	public static bool bFirst = true;

	public RewardBasedVideoAd rewardBasedVideo;

	public static BannerView _bannerView;
	private static InterstitialAd interstitial;
	private static InterstitialAd interstitial2;
	private static InterstitialAd interstitial0;

    /// <summary>
    /// Counts shows plus the first interstitial load; zero forces the AdMob branch when a network
    /// is picked.
    /// </summary>
    public static int showAdsCount;
    /// <summary>
    /// Last network choice: 0 is Chartboost, 1 is AdMob, and -1 means no pick yet. Fallback paths
    /// overwrite it with the network that actually ran.
    /// </summary>
    public static int rV=-1;
    private static int show3Ads = -1;
    // Use this for initialization
    void Start () {
		ads = this;
		showAdmob ();
		loadAdMobInterstitial ();
		loadAdMobRewardVideo ();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void loadAdMobRewardVideo() {
		this.rewardBasedVideo = RewardBasedVideoAd.Instance;
		this.rewardBasedVideo.OnAdClosed+=HandleRewardBasedVideoClosed;
		AdRequest adRequest = new AdRequest.Builder().Build();
		this.rewardBasedVideo.LoadAd(adRequest, "ADMOB_REWARDED_ID");
	}
	/// <summary>
	/// Requests the next video after granting the reward, so the following ShowAdMobRewardVideo has
	/// one loading.
	/// </summary>
	public void HandleRewardBasedVideoClosed(object sender, EventArgs args) {
		PlayerRManager.player.setCoins (PlayerRManager.player.coins+5000);
		// Scene 0 refreshes the store view; any other scene refreshes the play HUD instead.
		if (Application.loadedLevel == 0) {
			ShowMessage.msg.showMsg ("Get 5000 Coins!");
			Store.storeScript.UpdateStore ();
		} else {
			ShowMessage.msg.showMsg ("Get 5000 Coins!");
			PlayUI.playUIScript.updatePlayData ();
		}
		AdRequest adRequest = new AdRequest.Builder().Build();
		this.rewardBasedVideo.LoadAd(adRequest, "ADMOB_REWARDED_ID");    
	}
	/// <summary>
	/// Returns false and starts a new request when nothing is loaded; UnityAds.ShowRewordAds uses
	/// that false to fall back to Unity Ads.
	/// </summary>
	public bool ShowAdMobRewardVideo() {
		if (this.rewardBasedVideo.IsLoaded()) {
			this.rewardBasedVideo.Show();
			return true;
		} else {
			AdRequest adRequest = new AdRequest.Builder().Build();
			this.rewardBasedVideo.LoadAd(adRequest, "ADMOB_REWARDED_ID");    
			return false;
		}
	}

	public void showAdmob() {
		// Any exception while creating or loading the banner is swallowed, so Start still goes on
		// to load the other ads.
		try{
			string adId = BANNERID;
			Ads._bannerView = new BannerView (adId, AdSize.Banner, AdPosition.Bottom);
			AdRequest request =new AdRequest.Builder().Build();
			_bannerView.LoadAd (request);
		}catch (Exception){
		}
	}
	public void loadAdMobInterstitial() {
		interstitial = new InterstitialAd (INTERSID);
		AdRequest request =new AdRequest.Builder().Build();
		interstitial.LoadAd (request);
		// Only this primary slot gets the loaded handler, so its first load is what ends the
		// loading screen.
		interstitial.OnAdLoaded += HandleInterstitialLoaded2;
	}
	public void loadAdMobInterstitial2() {
		interstitial2 = new InterstitialAd (INTERSID);
		AdRequest request =new AdRequest.Builder().Build();
		interstitial2.LoadAd (request);
	}
	/// <summary>
	/// interstitial2 and interstitial0 are created lazily, hence the null checks before IsLoaded.
	/// </summary>
	private bool CheckInterstitialLoaded () {
		if (interstitial.IsLoaded()) {
			return true;
		} else if (interstitial2!=null && interstitial2.IsLoaded()) {
			return true;
		} else if (interstitial0!=null && interstitial0.IsLoaded()) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// Slots are tried as primary, then secondary, then fallback. Showing the primary refills the
	/// secondary; showing either of the others recreates the primary.
	/// </summary>
	public void showAdMobInterstitial() {
		if (interstitial.IsLoaded()) {
			interstitial.Show ();
			loadAdMobInterstitial2 ();
		} else if ( interstitial2!=null && interstitial2.IsLoaded()) {
			interstitial2.Show ();
			loadAdMobInterstitial ();
		}
		else if ( interstitial0!=null && interstitial0.IsLoaded()) {
			interstitial0.Show ();
			loadAdMobInterstitial ();
		}else {
			// With no AdMob slot ready, a Unity Ads video is tried first, and Chartboost only if
			// Unity had none. Chartboost is then recached and interstitial0 requested in either
			// case.
			if (!UnityAds.unityads.ShowAds ()) {
				ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
				rV = 0;
			}
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			interstitial0 = new InterstitialAd (INTERSID);
			AdRequest request =new AdRequest.Builder().Build();
			interstitial0.LoadAd (request);
		}
	}
	public void HandleInterstitialLoaded2 (object sender, EventArgs args) {
		if (bFirst) {
            bFirst = false;
            showAdsCount++;
			Loading.loadScript.HideLoadingDeleay ();
		}
	}
	public void HandleInterstitialLoaded (object sender, EventArgs args) {
	}

	public void showAllAds() {
		// The integer Range excludes its upper bound, so rV is 0 or 1 here and the default branch
		// is not reached from this call.
		rV = UnityEngine.Random.Range (0,2);
        if (showAdsCount == 0)
        {
            rV = 1;
        }
		switch (rV) {
		case 0:
			showChartboost ();
			break;
		case 1:
			showAdMobInterstitial ();
			break;
		default:
			showAdMobInterstitial ();
			break;
		}
        showAdsCount++;
	}

    /// <summary>
    /// Makes the same choice as showAllAds without showing or counting. While showAdsCount stays
    /// zero it keeps returning 1.
    /// </summary>
    public int getShowAdsIndex()
    {
        rV = UnityEngine.Random.Range(0, 2);
        if (showAdsCount == 0)
        {
            rV = 1;
        }
        return rV;
    }
    public void ShowAllAdsByIndex(int index)
    {
        switch (index)
        {
            case 0:
                showChartboost();
                break;
            case 1:
                showAdMobInterstitial();
                break;
            default:
                showAdMobInterstitial();
                break;
        }
    }
    public void showChartboostTest() {
		// This local shadows the static rV, so the field is left unchanged.
		int rV = UnityEngine.Random.Range (0, 2);
		if (rV == 1) {
			Chartboost.showRewardedVideo (CBLocation.Default);
		} else {
			Chartboost.showInterstitial (CBLocation.Default);
		}

	}
	public void showChartboost() {
		// Starts a new primary request when no AdMob slot is ready, so a later AdMob fallback has
		// one loading.
		if (!CheckInterstitialLoaded()) {
			loadAdMobInterstitial ();
		}
		// Order here is Chartboost, then Unity Ads, then AdMob; rV becomes 1 only when the AdMob
		// path runs.
		if (!Chartboost.hasInterstitial (CBLocation.Default)) {
			if (!UnityAds.unityads.ShowAds()) {
				rV = 1;
				showAdMobInterstitialOnly ();
			}
		} else {
			Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		}
		Chartboost.cacheInterstitial (CBLocation.Default);
	}
	/// <summary>
	/// Returns true only when an AdMob slot was shown. On false it requests interstitial0 and tries
	/// a Unity Ads video, ignoring that result.
	/// </summary>
	public bool showAdMobInterstitialOnly() {
		if (interstitial.IsLoaded()) {
			interstitial.Show ();
			loadAdMobInterstitial2 ();
			return true;
		} else if (interstitial2!=null && interstitial2.IsLoaded()) {
			interstitial2.Show ();
			loadAdMobInterstitial ();
			return true;
		}else if (interstitial0!=null && interstitial0.IsLoaded()) {
			interstitial0.Show ();
			loadAdMobInterstitial ();
			return true;
		}
		interstitial0 = new InterstitialAd (INTERSID);
		AdRequest request =new AdRequest.Builder().Build();
		interstitial0.LoadAd (request);
		UnityAds.unityads.ShowAds();
		return false;
	}
	/// <summary>
	/// Unlike showChartboost this has no fallback; it reports whether a cached Chartboost
	/// interstitial was shown.
	/// </summary>
	public bool showChartboostOnly () {
		bool status = false;
		if (!CheckInterstitialLoaded()) {
			loadAdMobInterstitial ();
		}

		if (Chartboost.hasInterstitial (CBLocation.Default)) {
			Chartboost.showInterstitial (CBLocation.Default);
			status = true;
		}
		Chartboost.cacheInterstitial (CBLocation.Default);
		return status;
	}
	public void displayAdmob(){
		_bannerView.Show ();
	}
	public void hideAdmob(){
		_bannerView.Hide ();
	}
}

/// <summary>
/// Holds ad network keys; UnityAds reads unityId from here.
/// </summary>
public class AdsIds {
	//Admob ids
	public const string admobBannerId = "ADMOB_BANNER_ID";
	public const string admobFullId = "ADMOB_INTERSTITIAL_ID";
	public const string admobRewardId = "ADMOB_REWARDED_ID";
	//Unity IDs
	public const string unityId = "UNITY_GAME_ID";
	//Chartboost Ids
	public const string chartboostAppId = "CHARTBOOST_APP_ID";
	public const string chartboostAppSign = "CHARTBOOST_APP_SIGNATURE";
	// team ids
	public const string game2 = "com.example.gameb";
	public const string game1 = "com.example.gamea";
	public const string game3 = "com.example.gamea";
	public const string game4 = "com.example.gameb";
}
