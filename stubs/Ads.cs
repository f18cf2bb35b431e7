// Stand-in for the ad services: Chartboost's SDK and Unity Ads. Nothing is shown; no video is ready
// until a test says so, and Unity Ads hands back the result a test set.
using System;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        /// <summary>Set by a test only.</summary>
        public static bool rewardedVideoReady;

        public static bool hasRewardedVideo(CBLocation location) => rewardedVideoReady;
        public static void showRewardedVideo(CBLocation location) { }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>Set by a test only.</summary>
        public static bool ready;
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => ready;
        public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(result);
    }
}
