// Stand-in for Unity Ads (UnityEngine.Advertisements): prints the videos it would show; a shown
// video is watched to the end. Ready unless ADS_NO_FILL names unity.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) {
        }

        public static bool IsReady(string placementId) => !AdNetwork.NoFill("unity");

        public static void Show(string placementId, ShowOptions options = null) {
            AdNetwork.Show("unity", "Unity Ads " + placementId);
            options?.resultCallback?.Invoke(IsReady(placementId) ? ShowResult.Finished : ShowResult.Failed);
        }
    }
}
