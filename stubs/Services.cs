// Stand-ins for the ad and analytics services that gameplay calls: ConsoliAds (interstitials),
// Unity Ads (rewarded video) and GameAnalytics. No service is reached: each call writes a line to
// standard error. The rewarded-video zone "rewardedVideo" is ready and reports a finished video;
// any other zone is not ready.
using System;

public class ConsoliAds
{
    public static readonly ConsoliAds Instance = new ConsoliAds();

    public void ShowInterstitial(int sceneIndex) => Console.Error.WriteLine("ConsoliAds.ShowInterstitial(" + sceneIndex + ")");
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
        public static bool IsReady(string placementId)
        {
            Console.Error.WriteLine("Advertisement.IsReady(" + placementId + ")");
            return placementId == "rewardedVideo";
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.Error.WriteLine("Advertisement.Show(" + placementId + ")");
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus { Complete, Fail }

    public static class GameAnalytics
    {
        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01, string progression02, string progression03) =>
            Console.Error.WriteLine($"GameAnalytics.NewProgressionEvent({progressionStatus}, {progression01}, {progression02}, {progression03})");
    }
}
