/*
 * Connects Unity Ads to the mediation layer as an ad source. Initialize creates one GameObject
 * carrying this component, and Awake registers the first instance under AdSdk.UNITYADS. Readiness
 * checks and shows use the fixed interstitial and rewarded placements, whatever placement the
 * caller passes. Preloads only report current readiness to RGAdMediationManager. Before a rewarded
 * show, the caller's placement name is kept in a static field so the result callback can choose
 * between coins and power-ups.
 */
namespace ZalreLia
{
    using UnityEngine;
    using UnityEngine.Advertisements;
    using ZalreLia.AdMediation;
    using ZalreLia.Utilities;
    using static ZalreLia.Utilities.ZalreLiaLogs;

    // Create sample Script to call Initial and show Ads on Unity Ads SDK with Interstitial and Reward video Ads (Optional).
    public class RGUnityAdsManager : AdMediation.RGAdSDK
    {
        // This class name is used for proper logging.
        private const string CLASS_NAME = "RGUnityAdsManager.";

        /// <summary>
        /// Runs the base setup, then registers only the first component, so later copies do not
        /// replace it.
        /// </summary>
        void Awake()
        {
            base.Awake();
            if (instance == null)
            {
                instance = this; // Set instance with this to make only one instance.
                RGAdMediationManager.RegisterAdSDK(AdSdk.UNITYADS, instance);
            }
        }

        /// <summary>
        /// Set Private Constructor, so that others can not create a object of GameObject class.
        /// </summary>
        private RGUnityAdsManager() { }
        /// <summary>
        /// Singleton instance of class RGUnityAdsManager.
        /// </summary>
        private static RGUnityAdsManager instance;
        /// <summary>
        /// Unity Ads placement IDs used for every readiness check and show in this class.
        /// </summary>
        private static string INTERSTITIAL_PLACEMENT_NAME = "interstitial";
        private static string REWARDEDVIDEO_PLACEMENT_NAME = "rewarded";
        /// <summary>
        /// Holds the game's placement name from the last rewarded show.
        /// HandleShowResultForRewardedVideo reads it because the callback receives only the
        /// ShowResult.
        /// </summary>
        private static string rewardPlacementName = "test";

        // Use this for initialization
        void Start()
        {
        }

        /// <summary>
        /// There is no instance check here; this flag alone stops a second call from adding another
        /// GameObject.
        /// </summary>
        static bool showOnce = true;

        /// <summary>
        /// Static method of Add Sample MonoBehaviour
        /// </summary>
        public static void Initialize()
        {
            if (showOnce)
            {
                // Create new GameObject with name RGUnityAdsManager;
                GameObject unityAds = new GameObject("RGUnityAdsManager");
                // Add RGUnityAdsManager Script to unityAds GameObject as Component.
                unityAds.AddComponent<RGUnityAdsManager>();
                // Note: We are not using DontDestroyOnLoad() here; RGAdMediationManager.RegisterAdSDK keeps registered managers across scenes.
                showOnce = false;
            }
            // Logged on every call, including repeat calls that create nothing.
            ZalreLiaLogs.Log("RGUnityAdsManager()->>IS Initialized " + Advertisement.isInitialized);
        }

        /// <summary>
        /// Interstitial results are only logged; no reward or mediation callback follows.
        /// </summary>
        static void HandleShowResultInterstitial(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    // Reward the user for watching the ad to completion.
                    ZalreLiaLogs.Log("RGUnityAdsManager.The ad was successfully shown.");
                    ZalreLiaLogs.Log("RGUnityAdsManager. result is " + result);
                    break;
                case ShowResult.Skipped:
                    // Do not reward the user for skipping the ad.
                    ZalreLiaLogs.Log("RGUnityAdsManager.The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    ZalreLiaLogs.LogError("RGUnityAdsManager.The ad failed to be shown.");
                    break;
            }
        }

        /// <summary>
        /// The placement argument is logged but not used in the check.
        /// </summary>
        internal override bool IsInterstitialAvailable(string placement)
        {
            bool isInterstitialAvailable = Advertisement.IsReady(INTERSTITIAL_PLACEMENT_NAME);
            ZalreLiaLogs.Log("RGUnityAdsManager.IsInterstitialAvailable()->>Called, Placement: " + placement + ", IsAdAvail: " + isInterstitialAvailable);
            return isInterstitialAvailable;
        }

        internal override bool IsRewardVideoAvailable(string placement)
        {
            bool isRewardVideoAvailable = Advertisement.IsReady(REWARDEDVIDEO_PLACEMENT_NAME);
            ZalreLiaLogs.Log("RGUnityAdsManager.IsRewardVideoAvailable()->>Called, Placement: " + placement + ", IsAdAvail: " + isRewardVideoAvailable);
            return isRewardVideoAvailable;
        }

        /// <summary>
        /// Checks readiness and reports it as success or failure; it does not request a load
        /// itself.
        /// </summary>
        internal override void PreloadInterstitialAds(string placement)
        {
            if (IsInterstitialAvailable(INTERSTITIAL_PLACEMENT_NAME))
            {
                RGAdMediationManager.OnAdRequestSuccess(string.Empty, 0, false);
            }
            else
            {
                ZalreLiaLogs.Log("RGUnityAdsManager.PreloadInterstitialAds()->>No Interstitial Ad Available, Now Requesting Preload");
                RGAdMediationManager.OnAdRequestFailed();
            }
        }

        internal override void PreloadVideoAd(string placement)
        {
            if (IsRewardVideoAvailable(REWARDEDVIDEO_PLACEMENT_NAME))
            {
                RGAdMediationManager.OnAdRequestSuccess(string.Empty, 0, false);
            }
            else
            {
                ZalreLiaLogs.Log("RGUnityAdsManager.PreloadVideoAd()->>No Rewarded Ad Available for Preload");
                RGAdMediationManager.OnAdRequestFailed();
            }
        }

        /// <summary>
        /// On a miss it reports a failure, then calls PreloadInterstitialAds, which reports success
        /// or failure again depending on readiness.
        /// </summary>
        internal override void ShowInterstitialAds(string placement)
        {
            if (IsInterstitialAvailable(placement))
            {
                var option = new ShowOptions() { resultCallback = HandleShowResultInterstitial };
                Advertisement.Show(INTERSTITIAL_PLACEMENT_NAME, option);
            }
            else
            {
                ZalreLiaLogs.Log("RGUnityAdsManager.ShowInterstitialAds()->>No Interstitial Ad Available to display");
                RGAdMediationManager.OnAdRequestFailed();
                PreloadInterstitialAds(placement);
            }
        }

        internal override void ShowVideoAd(string placement)
        {
            // Stored before the readiness check so the result callback can map it to a reward.
            rewardPlacementName = placement;
            if (IsRewardVideoAvailable(placement))
            {
                var option = new ShowOptions() { resultCallback = HandleShowResultForRewardedVideo };
                Advertisement.Show(REWARDEDVIDEO_PLACEMENT_NAME, option);
            }
            else
            {
                ZalreLiaLogs.Log("RGUnityAdsManager.ShowVideoAd()->>No Rewarded Ad Available to display");
                RGAdMediationManager.OnAdRequestFailed();
            }
        }

        // This method is used to set the Add  Reward
        static void HandleShowResultForRewardedVideo(ShowResult result)
        {
            // Only a Finished result pays a reward. Free_Coins adds a fixed 500 coins to the saved
            // total and sets the in-game count to 500. Power_UP grants free power-ups. Any other
            // name only logs.
            switch (result)
            {
                case ShowResult.Finished:
                    // Reward the user for watching the ad to completion.
                    ZalreLiaLogs.Log("RGUnityAdsManager.The ad was successfully shown.");
                    if (rewardPlacementName.Equals("Free_Coins"))
                    {
                        Debug.Log("Free coins before");
                        GameManager.SharedInstance.TotalCoinsEarned += 500;
                        PlayerPrefs.SetInt("TotalCoinsEarned", GameManager.SharedInstance.TotalCoinsEarned);

                        if (InGamecontroller.SharedInstance != null)
                        {
                            Debug.Log("free coins shared instance");
                            InGamecontroller.SharedInstance.CurrentCoinsEarned = 500;
                        }

                        Debug.Log("Free coins after");
                        UnityAndroidExtras.instance.makeToast(500 + "COINS RECEIVED", 1);
                    }
                    else if (rewardPlacementName.Equals("Power_UP"))
                    {
                        GameManager.SharedInstance.GiveFreePowerUps();
                    }
                    ZalreLiaLogs.Log("RGUnityAdsManager. result is " + result);
                    break;
                case ShowResult.Skipped:
                    // Do not reward the user for skipping the ad.
                    ZalreLiaLogs.Log("RGUnityAdsManager.The ad was skipped before reaching the end.");
                    break;
                case ShowResult.Failed:
                    ZalreLiaLogs.LogError("RGUnityAdsManager.The ad failed to be shown.");
                    break;
            }
        }

        /// <summary>
        /// Shows the rewarded placement directly with Free_Coins as the reward target, without
        /// going through the mediation manager. When no ad is ready it only logs.
        /// </summary>
        public static void showTempRewardVideo()
        {
            rewardPlacementName = "Free_Coins";
            if (Advertisement.IsReady(REWARDEDVIDEO_PLACEMENT_NAME))
            {
                var option = new ShowOptions() { resultCallback = HandleShowResultForRewardedVideo };
                Advertisement.Show(REWARDEDVIDEO_PLACEMENT_NAME, option);
            }
            else
            {
                ZalreLiaLogs.Log("###Video not available");
            }
        }
    }
}
