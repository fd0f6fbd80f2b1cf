/*
 * Connects the Pokkt SDK to the mediation layer as a source of interstitial and rewarded video
 * ads. Initialize creates one GameObject carrying this component. Awake registers the first
 * instance with RGAdMediationManager, and Start turns on debugging and passes the keys to the SDK.
 * While the component is enabled, Pokkt events update static cached and available flags and
 * forward availability changes. The preload, availability and show overrides all read the cached
 * flags. Closing an ad starts a preload for the same screen, and a gratified rewarded ad pays out
 * coins or power-ups depending on the screen name.
 */
namespace ZalreLia
{
    using Pokkt;
    using UnityEngine;
    using ZalreLia.AdMediation;
    using ZalreLia.Utilities;
    using static ZalreLia.AdMediation.RGAdMediationManager;
    using static ZalreLia.Utilities.ZalreLiaLogs;

    // Create sample Script to call Initial and show Ads on Pokkt SDK with Interstitial and Reward video Ads (Optional).
    public class RGPokktManager : AdMediation.RGAdSDK
    {
        // This class name is used for proper logging.
        private const string CLASS_NAME = "RGPokktManager.";

        /// <summary>
        /// The app key and security key passed to PokktAds.SetPokktConfig in Start.
        /// </summary>
        private const string APP_KEY = "YOUR_POKKT_APP_KEY";
        private const string securityKey = "YOUR_POKKT_SECURITY_KEY";
        /// <summary>
        /// These flags are static, so they are shared by every instance. OnAdCached sets them; a
        /// caching failure or a display clears them. IsInterstitialAvailable and
        /// IsRewardVideoAvailable return them directly.
        /// </summary>
        private static bool IsInterstitialCached = false;
        private static bool IsRewardVideoCached = false;
        /// <summary>
        /// Hold the last availability the SDK reported for each ad type, written by
        /// OnAdAvailability.
        /// </summary>
        private static bool isInterstitialAvailable = false;
        private static bool isRewardVideoAvailable = false;

        /// <summary>
        /// Set Private Constructor, so that others can not create a object of GameObject class.
        /// </summary>
        private RGPokktManager() { }
        /// <summary>
        /// Singleton instance of class RGPokktManager.
        /// </summary>
        private static RGPokktManager instance;
        /// <summary>
        /// Works with the instance check so Initialize builds the GameObject at most once. Nothing
        /// in this class sets the flag back to true, so later calls do nothing.
        /// </summary>
        static bool showOnce = true;

        /// <summary>
        /// Static method of Add Sample MonoBehaviour
        /// </summary>
        public static void Initialize()
        {
            /// Check whether instance is null to avoid multiple instance of RGPokktManager
            if (instance == null && showOnce)
            {
                // Create new GameObject with name RGPokktManager;
                GameObject pokkt = new GameObject("RGPokktManager");
                // Add RGPokktManager Script to pokkt GameObject as Component.
                pokkt.AddComponent<RGPokktManager>();
                // Note: We are not using DontDestroyOnLoad() here; RGAdMediationManager.RegisterAdSDK keeps registered managers across scenes.
                showOnce = false;
            }
        }

        // Use Awake method to set instance only if it is null.
        private void Awake()
        {
            // Runs the RGAdSDK base setup before any registration.
            base.Awake();
            // Only the first component becomes the instance and is registered under AdSdk.POKKT;
            // any later copy stays unregistered.
            if (instance == null)
            {
                instance = this; // Set instance with this to make only one instance.
                RegisterAdSDK(AdMediation.AdSdk.POKKT, instance);
            }
        }

        // Use this for initialization
        void Start()
        {
            // Debug logging is switched on before the SDK receives the app and security keys.
            PokktAds.Debugging.ShouldDebug(true);
            PokktAds.SetPokktConfig(APP_KEY, securityKey);
        }

        #region Subscribe Pokkt events
        /// <summary>
        /// The same handlers serve both ad types and tell them apart by the isRewarded argument.
        /// </summary>
        private void OnEnable()
        {
            PokktAds.VideoAd.AdAvailabilityEvent += OnAdAvailability;
            PokktAds.VideoAd.AdCachingCompletedEvent += OnAdCached;
            PokktAds.VideoAd.AdCachingFailedEvent += OnAdCachingFailed;
            PokktAds.VideoAd.AdDisplayedEvent += OnAdDisplayed;
            PokktAds.VideoAd.AdFailedToShowEvent += OnAdFailedToShow;
            PokktAds.VideoAd.AdSkippedEvent += OnAdSkipped;
            PokktAds.VideoAd.AdCompletedEvent += OnAdCompleted;
            PokktAds.VideoAd.AdClosedEvent += OnAdClosed;
            // Gratification is subscribed only for video ads, so rewards are paid through that ad
            // type alone.
            PokktAds.VideoAd.AdGratifiedEvent += OnAdGratified;

            PokktAds.Interstitial.AdAvailabilityEvent += OnAdAvailability;
            PokktAds.Interstitial.AdCachingCompletedEvent += OnAdCached;
            PokktAds.Interstitial.AdCachingFailedEvent += OnAdCachingFailed;
            PokktAds.Interstitial.AdDisplayedEvent += OnAdDisplayed;
            PokktAds.Interstitial.AdFailedToShowEvent += OnAdFailedToShow;
            PokktAds.Interstitial.AdSkippedEvent += OnAdSkipped;
            PokktAds.Interstitial.AdCompletedEvent += OnAdCompleted;
            PokktAds.Interstitial.AdClosedEvent += OnAdClosed;
        }

        /// <summary>
        /// Removes exactly the handlers added in OnEnable, so the SDK events stop reaching a
        /// disabled or destroyed component.
        /// </summary>
        private void OnDisable()
        {
            PokktAds.VideoAd.AdAvailabilityEvent -= OnAdAvailability;
            PokktAds.VideoAd.AdCachingCompletedEvent -= OnAdCached;
            PokktAds.VideoAd.AdCachingFailedEvent -= OnAdCachingFailed;
            PokktAds.VideoAd.AdDisplayedEvent -= OnAdDisplayed;
            PokktAds.VideoAd.AdFailedToShowEvent -= OnAdFailedToShow;
            PokktAds.VideoAd.AdSkippedEvent -= OnAdSkipped;
            PokktAds.VideoAd.AdCompletedEvent -= OnAdCompleted;
            PokktAds.VideoAd.AdClosedEvent -= OnAdClosed;
            PokktAds.VideoAd.AdGratifiedEvent -= OnAdGratified;

            PokktAds.Interstitial.AdAvailabilityEvent -= OnAdAvailability;
            PokktAds.Interstitial.AdCachingCompletedEvent -= OnAdCached;
            PokktAds.Interstitial.AdCachingFailedEvent -= OnAdCachingFailed;
            PokktAds.Interstitial.AdDisplayedEvent -= OnAdDisplayed;
            PokktAds.Interstitial.AdFailedToShowEvent -= OnAdFailedToShow;
            PokktAds.Interstitial.AdSkippedEvent -= OnAdSkipped;
            PokktAds.Interstitial.AdCompletedEvent -= OnAdCompleted;
            PokktAds.Interstitial.AdClosedEvent -= OnAdClosed;
        }
        #endregion Callbacks
        /// <summary>
        /// Forwards the change with the matching AdType to OnAdAvailabilityChange, skipping this
        /// when nothing is subscribed, then stores it. For example, isRewarded true with
        /// isAvailable false sends AD_REWARD_VIDEO with false and sets isRewardVideoAvailable to
        /// false.
        /// </summary>
        private void OnAdAvailability(string screenName, bool isRewarded, bool isAvailable)
        {
            ZalreLiaLogs.Log("RGPokktManager.OnAdAvailability()->>Called, Value: " + isAvailable);
            ZalreLiaLogs.Log((isRewarded ? "Rewarded" : "Interstitial") + " Ad for " + screenName + ", is " + (isAvailable ? "available!" : "not available!"));
            if (isRewarded)
            {
                if (OnAdAvailabilityChange != null)
                {
                    OnAdAvailabilityChange(AdType.AD_REWARD_VIDEO, isAvailable);
                }
                isRewardVideoAvailable = isAvailable;
            }
            else
            {
                if (OnAdAvailabilityChange != null)
                {
                    OnAdAvailabilityChange(AdType.AD_INTERSTITIAL, isAvailable);
                }
                isInterstitialAvailable = isAvailable;
            }
        }

        /// <summary>
        /// Marks the matching ad type as ready to show; the vc value is only logged.
        /// </summary>
        private void OnAdCached(string screenName, bool isRewarded, float vc)
        {
            ZalreLiaLogs.Log((isRewarded ? "rewarded" : "non-rewarded") + " video ad is cached for " + screenName + ", associated vc is " + vc);
            ZalreLiaLogs.Log("RGPokktManager.OnAdCached()->>Called, Value: True");
            if (isRewarded)
                IsRewardVideoCached = true;
            else
                IsInterstitialCached = true;
        }

        /// <summary>
        /// A caching failure clears the ready flag, so preload and show then report that no ad is
        /// available.
        /// </summary>
        private void OnAdCachingFailed(string screenName, bool isRewarded, string message)
        {
            ZalreLiaLogs.Log((isRewarded ? "rewarded" : "non-rewarded") + " video ad failed to show for " + screenName + "! message: " + message);
            if (isRewarded)
                IsRewardVideoCached = false;
            else
                IsInterstitialCached = false;
        }

        /// <summary>
        /// Clears the flag once an ad is displayed, so the next show of that type waits for another
        /// OnAdCached.
        /// </summary>
        private void OnAdDisplayed(string screenName, bool isRewarded)
        {
            ZalreLiaLogs.Log((isRewarded ? "rewarded" : "non-rewarded") + " video ad is displayed for " + screenName + "!");
            ZalreLiaLogs.Log("RGPokktManager.OnAdDisplayed()->>Called");
            if (isRewarded)
                IsRewardVideoCached = false;
            else
                IsInterstitialCached = false;
        }

        /// <summary>
        /// Reports a failed request to the mediation manager and leaves the cached flags unchanged.
        /// </summary>
        private void OnAdFailedToShow(string screenName, bool isRewarded, string message)
        {
            ZalreLiaLogs.Log((isRewarded ? "rewarded" : "non-rewarded") + " video ad caching failed for " + screenName + "! message: " + message);
            ZalreLiaLogs.Log("RGPokktManager.OnAdFailedToShow()->>Called, Value: " + message);

            OnAdRequestFailed();
        }

        private void OnAdCompleted(string screenName, bool isRewarded)
        {
            ZalreLiaLogs.Log((isRewarded ? "rewarded" : "Interstitial") + " Ad is completed for " + screenName + "!");
        }

        private void OnAdSkipped(string screenName, bool isRewarded)
        {
            ZalreLiaLogs.Log((isRewarded ? "rewarded" : "Interstitial") + " video ad is skipped for " + screenName + "!");
        }

        /// <summary>
        /// Calls the matching preload, which reports success or failure to the mediation manager
        /// based on the current cached flag.
        /// </summary>
        private void OnAdClosed(string screenName, bool isRewarded)
        {
            ZalreLiaLogs.Log("RGPokktManager.OnAdClosed()->>Called");
            ZalreLiaLogs.Log((isRewarded ? "rewarded" : "Interstitial") + " video ad is closed for " + screenName + "!");
            if (isRewarded)
            {
                PreloadVideoAd(screenName);
            }
            else
            {
                PreloadInterstitialAds(screenName);
            }
        }

        /// <summary>
        /// Pays out by screen name. Free_Coins adds the reward, truncated to an int, to the total
        /// (for example 100.7 adds 100). Power_UP grants free power-ups. Any other screen gets
        /// nothing.
        /// </summary>
        private void OnAdGratified(string screenName, float reward)
        {
            ZalreLiaLogs.Log("video ad for " + screenName + " is gratified! reward received: " + reward);
            ZalreLiaLogs.Log("RGPokktManager.OnAdGratified()->>Called, Placement: " + screenName);
            if (screenName.Equals("Free_Coins"))
            {
                Debug.Log("Free coins before");
                GameManager.SharedInstance.TotalCoinsEarned += (int)reward;
                // Saves the new total under the TotalCoinsEarned key so it survives a restart.
                PlayerPrefs.SetInt("TotalCoinsEarned", GameManager.SharedInstance.TotalCoinsEarned);

                // The in-game controller may not exist; when it does, its CurrentCoinsEarned is
                // set to the reward amount.
                if (InGamecontroller.SharedInstance != null)
                {
                    Debug.Log("free coins shared instance");
                    InGamecontroller.SharedInstance.CurrentCoinsEarned = (int)reward;
                }

                Debug.Log("Free coins after");
                // Shows a toast with the amount received.
                UnityAndroidExtras.instance.makeToast(reward.ToString() + "COINS RECEIVED", 1);
            }
            else if (screenName.Equals("Power_UP"))
            {
                GameManager.SharedInstance.GiveFreePowerUps();
            }
        }

        /// <summary>
        /// The placement is ignored; the answer comes from the shared cached flag set by the SDK
        /// events.
        /// </summary>
        internal override bool IsInterstitialAvailable(string placement)
        {
            return IsInterstitialCached;
        }

        internal override bool IsRewardVideoAvailable(string placement)
        {
            return IsRewardVideoCached;
        }

        /// <summary>
        /// Does not ask the SDK to cache anything. If an interstitial is already cached it reports
        /// success with empty values to the mediation manager; otherwise it reports failure.
        /// </summary>
        internal override void PreloadInterstitialAds(string placement)
        {
            if (IsInterstitialCached)
            {
                OnAdRequestSuccess(string.Empty, 0, false);
            }
            else
            {
                ZalreLiaLogs.Log("RGPokktManager.PreloadInterstitialAds()->>No Interstitial Ad Available to Preload");
                OnAdRequestFailed();
            }
        }

        internal override void PreloadVideoAd(string placement)
        {
            if (IsRewardVideoCached)
            {
                OnAdRequestSuccess(string.Empty, 0, false);
            }
            else
            {
                ZalreLiaLogs.Log("RGPokktManager.PreloadVideoAd()->>No Rewarded Ad Available to Preload");
                OnAdRequestFailed();
            }
        }

        /// <summary>
        /// Shows only when an interstitial is cached. Unlike ShowVideoAd, a miss here is only
        /// logged and no failure is reported.
        /// </summary>
        internal override void ShowInterstitialAds(string placement)
        {
            ZalreLiaLogs.Log("RGPokktManager.ShowInterstitialAds()->>Called, Placement: " + placement);
            if (IsInterstitialAvailable(placement))
            {
                PokktAds.Interstitial.ShowNonRewarded(placement);
            }
            else
            {
                ZalreLiaLogs.Log("RGPokktManager.ShowInterstitialAds()->>No Interstitial Ad Available to display");
            }
        }

        /// <summary>
        /// Shows a rewarded video if one is cached; the reward itself arrives later through
        /// OnAdGratified. A miss is reported as a failed request.
        /// </summary>
        internal override void ShowVideoAd(string placement)
        {
            ZalreLiaLogs.Log("RGPokktManager.ShowVideoAd()->>Called, Placement: " + placement);
            if (IsRewardVideoAvailable(placement))
            {
                PokktAds.VideoAd.ShowRewarded(placement);
            }
            else
            {
                ZalreLiaLogs.Log("RGPokktManager.ShowVideoAd()->>No Rewarded Ad Available to display");
                OnAdRequestFailed();
            }
        }
    }
}
