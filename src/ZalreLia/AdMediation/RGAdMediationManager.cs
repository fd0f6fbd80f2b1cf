using System;
using System.Collections.Generic;
using ZalreLia.Utilities;

namespace ZalreLia.AdMediation
{
    /// <summary>
    ///     Waterfall over the registered ad networks, asked in registration order. Every call is
    ///     synchronous: the adapters report the outcome of a preload or show through
    ///     OnAdRequestSuccess / OnAdRequestFailed while the request is under way.
    /// </summary>
    public static class RGAdMediationManager
    {
        // This class name is used for proper logging.
        private const string CLASS_NAME = "RGAdMediationManager.";

        /// <summary>
        ///     Raised by adapters when an ad type becomes available.
        /// </summary>
        public static Action<AdType, bool> OnAdAvailabilityChange;

        /// <summary>
        ///     Registered adapters in registration order.
        /// </summary>
        private static readonly List<KeyValuePair<AdSdk, RGAdSDK>> registeredSdks = new List<KeyValuePair<AdSdk, RGAdSDK>>();

        /// <summary>
        ///     The request under way; adapter results go to it. Each request saves the previous one
        ///     and restores it when it ends, so a request started from inside another (a preload
        ///     from a show's completion) keeps its results to itself.
        /// </summary>
        private static AdRequest currentRequest;

        private class AdRequest
        {
            internal readonly AdRequestInfo Info;
            internal readonly Action<AdRequestInfo> Completion;
            internal bool IsCompleted;
            // Set by the first result of the adapter being asked; later results of that attempt
            // are ignored.
            internal bool AttemptReported;

            internal AdRequest(AdRequestInfo info, Action<AdRequestInfo> completion)
            {
                Info = info;
                Completion = completion;
            }
        }

        /// <summary>
        ///     Starts the adapters; each registers itself from its Awake.
        /// </summary>
        public static void Initialize()
        {
            ZalreLiaLogs.Log(CLASS_NAME + "Initialize()->>Called");
            RGUnityAdsManager.Initialize();
            RGPokktManager.Initialize();
        }

        /// <summary>
        ///     Adds an adapter to the end of the waterfall and keeps it across scene loads.
        ///     Registering an sdk again replaces its adapter in place.
        /// </summary>
        public static void RegisterAdSDK(AdSdk sdk, RGAdSDK adSdk)
        {
            if (adSdk == null)
            {
                ZalreLiaLogs.LogError(CLASS_NAME + "RegisterAdSDK()->>No adapter given for " + sdk);
                return;
            }
            // The adapters are started once per process, so a registered one must outlive scene
            // loads; a destroyed Pokkt adapter would stop receiving the SDK's events.
            UnityEngine.Object.DontDestroyOnLoad(adSdk);
            for (int i = 0; i < registeredSdks.Count; i++)
            {
                if (registeredSdks[i].Key == sdk)
                {
                    registeredSdks[i] = new KeyValuePair<AdSdk, RGAdSDK>(sdk, adSdk);
                    ZalreLiaLogs.Log(CLASS_NAME + "RegisterAdSDK()->>Replaced " + sdk);
                    return;
                }
            }
            registeredSdks.Add(new KeyValuePair<AdSdk, RGAdSDK>(sdk, adSdk));
            ZalreLiaLogs.Log(CLASS_NAME + "RegisterAdSDK()->>Registered " + sdk);
        }

        public static bool IsInterstitialAvailable(string placement)
        {
            return IsAdAvailable(AdType.AD_INTERSTITIAL, placement);
        }

        public static bool IsVideoAdAvailable(string placement)
        {
            return IsAdAvailable(AdType.AD_REWARD_VIDEO, placement);
        }

        public static void PreloadInterstitialAds(string placement)
        {
            Preload(AdType.AD_INTERSTITIAL, placement);
        }

        public static void PreloadVideoAd(string placement)
        {
            Preload(AdType.AD_REWARD_VIDEO, placement);
        }

        public static void ShowInterstitialAd(string placement, Action<AdRequestInfo> completion)
        {
            Show(AdType.AD_INTERSTITIAL, placement, completion);
        }

        public static void ShowVideoAd(string placement, Action<AdRequestInfo> completion)
        {
            Show(AdType.AD_REWARD_VIDEO, placement, completion);
        }

        /// <summary>
        ///     Called by the adapter being asked: the request under way succeeded. Completes it.
        /// </summary>
        public static void OnAdRequestSuccess(string currency, int quantity, bool releaseReward)
        {
            AdRequest request = currentRequest;
            if (!AcceptResult(request, "OnAdRequestSuccess"))
            {
                return;
            }
            request.AttemptReported = true;
            AdRequestInfo info = request.Info;
            info.IsRequestSuccessfull = true;
            info.IsRequestFailed = false;
            info.ErrorDescription = null;
            info.Currency = currency;
            info.Quantity = quantity;
            info.ShouldReleaseReward = releaseReward;
            Complete(request);
        }

        /// <summary>
        ///     Called by the adapter being asked: it could not serve the request under way. The
        ///     waterfall moves on to the next adapter once the failing one returns.
        /// </summary>
        public static void OnAdRequestFailed()
        {
            AdRequest request = currentRequest;
            if (!AcceptResult(request, "OnAdRequestFailed"))
            {
                return;
            }
            request.AttemptReported = true;
            ZalreLiaLogs.Log(CLASS_NAME + "OnAdRequestFailed()->>" + request.Info.RequestedSDK + " failed, " + request.Info);
        }

        private static bool AcceptResult(AdRequest request, string caller)
        {
            if (request == null)
            {
                ZalreLiaLogs.Log(CLASS_NAME + caller + "()->>Ignored, no request under way");
                return false;
            }
            if (request.IsCompleted || request.AttemptReported)
            {
                ZalreLiaLogs.Log(CLASS_NAME + caller + "()->>Ignored, result already received for " + request.Info);
                return false;
            }
            return true;
        }

        private static bool IsAdAvailable(AdType adType, string placement)
        {
            foreach (KeyValuePair<AdSdk, RGAdSDK> entry in registeredSdks.ToArray())
            {
                if (HasAd(entry.Value, adType, placement))
                {
                    return true;
                }
            }
            return false;
        }

        private static bool HasAd(RGAdSDK adSdk, AdType adType, string placement)
        {
            return adType == AdType.AD_INTERSTITIAL ? adSdk.IsInterstitialAvailable(placement) : adSdk.IsRewardVideoAvailable(placement);
        }

        /// <summary>
        ///     Asks each adapter in turn until one reports success. There is no completion.
        /// </summary>
        private static void Preload(AdType adType, string placement)
        {
            AdRequest request = new AdRequest(new AdRequestInfo(adType, placement, RequestType.AD_PRELOAD), null);
            AdRequest previousRequest = currentRequest;
            currentRequest = request;
            try
            {
                foreach (KeyValuePair<AdSdk, RGAdSDK> entry in registeredSdks.ToArray())
                {
                    request.Info.RequestedSDK = entry.Key;
                    request.AttemptReported = false;
                    if (adType == AdType.AD_INTERSTITIAL)
                    {
                        entry.Value.PreloadInterstitialAds(placement);
                    }
                    else
                    {
                        entry.Value.PreloadVideoAd(placement);
                    }
                    if (request.IsCompleted)
                    {
                        return;
                    }
                }
                Fail(request, "No ad network could preload the ad");
            }
            finally
            {
                currentRequest = previousRequest;
            }
        }

        /// <summary>
        ///     The first adapter that has an ad shows it. If it reports failure, the next adapter
        ///     that has one gets a turn. An adapter that returns without any result is showing the
        ///     ad and reports nothing more, so the request ends there without a completion.
        /// </summary>
        private static void Show(AdType adType, string placement, Action<AdRequestInfo> completion)
        {
            AdRequest request = new AdRequest(new AdRequestInfo(adType, placement, RequestType.AD_SHOW), completion);
            AdRequest previousRequest = currentRequest;
            currentRequest = request;
            try
            {
                bool anyTried = false;
                foreach (KeyValuePair<AdSdk, RGAdSDK> entry in registeredSdks.ToArray())
                {
                    if (!HasAd(entry.Value, adType, placement))
                    {
                        continue;
                    }
                    anyTried = true;
                    request.Info.RequestedSDK = entry.Key;
                    request.AttemptReported = false;
                    ZalreLiaLogs.Log(CLASS_NAME + "Show()->>Asking " + entry.Key + ", " + request.Info);
                    if (adType == AdType.AD_INTERSTITIAL)
                    {
                        entry.Value.ShowInterstitialAds(placement);
                    }
                    else
                    {
                        entry.Value.ShowVideoAd(placement);
                    }
                    if (request.IsCompleted || !request.AttemptReported)
                    {
                        return;
                    }
                }
                // Still current here, so stray results during the completion are ignored.
                Fail(request, anyTried ? "Every ad network failed to show the ad" : "No ad available");
            }
            finally
            {
                currentRequest = previousRequest;
            }
        }

        private static void Fail(AdRequest request, string errorDescription)
        {
            AdRequestInfo info = request.Info;
            info.IsRequestSuccessfull = false;
            info.IsRequestFailed = true;
            info.ErrorDescription = errorDescription;
            Complete(request);
        }

        /// <summary>
        ///     Marks the request completed before handing it on, so its completion runs once.
        /// </summary>
        private static void Complete(AdRequest request)
        {
            request.IsCompleted = true;
            AdRequestInfo info = request.Info;
            ZalreLiaLogs.Log(CLASS_NAME + "Complete()->>" + info + (info.IsRequestFailed ? ", Error: " + info.ErrorDescription : string.Empty));
            if (request.Completion != null)
            {
                request.Completion(info);
            }
        }
    }
}
