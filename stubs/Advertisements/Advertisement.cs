// Stand-in for the Unity Ads SDK: plain working replacement written from the game's calls; not the SDK's code.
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
        /// <summary>Setting: whether an ad is ready for any placement. IsReady returns it.</summary>
        public static bool AdsReady = true;

        public static bool isInitialized => true;

        public static bool IsReady(string placementId) => AdsReady;

        /// <summary>Shows the placement's ad when ready (result Finished), otherwise reports Failed.</summary>
        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result;
            if (IsReady(placementId))
            {
                Debug.Log("Unity Ads: showing ad for placement " + placementId);
                result = ShowResult.Finished;
            }
            else
            {
                Debug.Log("Unity Ads: no ad ready for placement " + placementId);
                result = ShowResult.Failed;
            }
            options?.resultCallback?.Invoke(result);
        }
    }
}
