// Stand-in for the Google Mobile Ads (AdMob) plug-in: prints the ads it would show. A request fills
// at once (the loaded event follows on the next frame) unless ADS_NO_FILL names admob.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static AdSize Banner = new AdSize();
    }

    public enum AdPosition { Bottom }

    public class BannerView
    {
        public BannerView(string adUnitId, AdSize size, AdPosition position) {
        }

        public void LoadAd(AdRequest request) => AdNetwork.Show("admob", "AdMob banner");
        public void Show() => Console.WriteLine("AdMob banner displayed");
        public void Hide() => Console.WriteLine("AdMob banner hidden");
    }

    public class InterstitialAd
    {
        private bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;

        public InterstitialAd(string adUnitId) {
        }

        public void LoadAd(AdRequest request) {
            loaded = !AdNetwork.NoFill("admob");
            if (loaded) {
                EngineLoop.Later(() => OnAdLoaded?.Invoke(this, EventArgs.Empty));
            }
        }

        public bool IsLoaded() => loaded;

        public void Show() {
            loaded = false;
            AdNetwork.Show("admob", "AdMob interstitial");
        }
    }

    /// <summary>The player watches each video to the end, and closing it raises OnAdClosed.</summary>
    public class RewardBasedVideoAd
    {
        private bool loaded;
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        public event EventHandler<EventArgs> OnAdClosed;

        public void LoadAd(AdRequest request, string adUnitId) {
            loaded = !AdNetwork.NoFill("admob");
        }

        public bool IsLoaded() => loaded;

        public void Show() {
            loaded = false;
            AdNetwork.Show("admob", "AdMob rewarded video");
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
