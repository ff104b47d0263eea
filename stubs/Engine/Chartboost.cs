// Stand-in for the Chartboost SDK: prints the ads it would show. An ad is always cached unless
// ADS_NO_FILL names chartboost.
namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        public static bool hasInterstitial(CBLocation location) => !AdNetwork.NoFill("chartboost");
        public static bool hasRewardedVideo(CBLocation location) => !AdNetwork.NoFill("chartboost");
        public static void showInterstitial(CBLocation location) => AdNetwork.Show("chartboost", "Chartboost interstitial");
        public static void showRewardedVideo(CBLocation location) => AdNetwork.Show("chartboost", "Chartboost rewarded video");

        /// <summary>Caching fills at once, so there is nothing left to do.</summary>
        public static void cacheInterstitial(CBLocation location) {
        }
    }
}
