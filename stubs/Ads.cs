// Stand-in for the ad services: Chartboost's SDK and Unity Ads. Nothing is shown; no video is ready
// until a test says so; a shown Chartboost video completes at once, and Unity Ads hands back the
// result a test set.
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

        /// <summary>The reward a watched video pays, as set on Chartboost's side.</summary>
        const int RewardedVideoReward = 20;

        /// <summary>A rewarded video was watched to the end: its location and reward.</summary>
        public static event Action<CBLocation, int> didCompleteRewardedVideo;

        public static bool hasRewardedVideo(CBLocation location) => rewardedVideoReady;

        public static void showRewardedVideo(CBLocation location)
        {
            if (rewardedVideoReady)
                didCompleteRewardedVideo?.Invoke(location, RewardedVideoReward);
        }

        internal static void Reset()
        {
            rewardedVideoReady = false;
            didCompleteRewardedVideo = null;
        }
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
