// Stand-in for the Pokkt ads SDK: plain working replacement written from the game's calls; not the SDK's code.
using System;
using UnityEngine;

namespace Pokkt
{
    public static class PokktAds
    {
        /// <summary>Setting: whether caching finds an ad. When false, every caching attempt fails.</summary>
        public static bool CacheAds = true;
        /// <summary>Setting: the reward a completed rewarded video grants.</summary>
        public static float VideoReward = 100f;

        static bool debug;

        static void Log(string message)
        {
            if (debug) Debug.Log("Pokkt: " + message);
        }

        public static class Debugging
        {
            public static void ShouldDebug(bool shouldDebug) { debug = shouldDebug; Log("debug logging on"); }
        }

        /// <summary>Sets the keys and caches one ad of each kind.</summary>
        public static void SetPokktConfig(string appKey, string securityKey)
        {
            Log("config set for app key " + appKey);
            VideoAd.Cache(string.Empty);
            Interstitial.Cache(string.Empty);
        }

#pragma warning disable CS0067 // AdSkippedEvent: ads in this stand-in always play to the end.
        public static class VideoAd
        {
            public static event Action<string, bool, bool> AdAvailabilityEvent;
            public static event Action<string, bool, float> AdCachingCompletedEvent;
            public static event Action<string, bool, string> AdCachingFailedEvent;
            public static event Action<string, bool> AdDisplayedEvent;
            public static event Action<string, bool, string> AdFailedToShowEvent;
            public static event Action<string, bool> AdSkippedEvent;
            public static event Action<string, bool> AdCompletedEvent;
            public static event Action<string, bool> AdClosedEvent;
            public static event Action<string, float> AdGratifiedEvent;

            static bool cached;

            internal static void Cache(string screenName)
            {
                cached = CacheAds;
                if (cached)
                {
                    Log("rewarded video cached");
                    AdCachingCompletedEvent?.Invoke(screenName, true, VideoReward);
                    AdAvailabilityEvent?.Invoke(screenName, true, true);
                }
                else
                {
                    Log("rewarded video caching failed");
                    AdCachingFailedEvent?.Invoke(screenName, true, "no rewarded video to cache");
                }
            }

            public static void ShowRewarded(string screenName)
            {
                if (!cached)
                {
                    Log("no rewarded video cached for " + screenName);
                    AdFailedToShowEvent?.Invoke(screenName, true, "no rewarded video cached");
                    return;
                }
                cached = false;
                Log("showing rewarded video for " + screenName);
                AdDisplayedEvent?.Invoke(screenName, true);
                AdCompletedEvent?.Invoke(screenName, true);
                AdGratifiedEvent?.Invoke(screenName, VideoReward);
                AdClosedEvent?.Invoke(screenName, true);
                Cache(screenName);
            }
        }

        public static class Interstitial
        {
            public static event Action<string, bool, bool> AdAvailabilityEvent;
            public static event Action<string, bool, float> AdCachingCompletedEvent;
            public static event Action<string, bool, string> AdCachingFailedEvent;
            public static event Action<string, bool> AdDisplayedEvent;
            public static event Action<string, bool, string> AdFailedToShowEvent;
            public static event Action<string, bool> AdSkippedEvent;
            public static event Action<string, bool> AdCompletedEvent;
            public static event Action<string, bool> AdClosedEvent;

            static bool cached;

            internal static void Cache(string screenName)
            {
                cached = CacheAds;
                if (cached)
                {
                    Log("interstitial cached");
                    AdCachingCompletedEvent?.Invoke(screenName, false, 0f);
                    AdAvailabilityEvent?.Invoke(screenName, false, true);
                }
                else
                {
                    Log("interstitial caching failed");
                    AdCachingFailedEvent?.Invoke(screenName, false, "no interstitial to cache");
                }
            }

            public static void ShowNonRewarded(string screenName)
            {
                if (!cached)
                {
                    Log("no interstitial cached for " + screenName);
                    AdFailedToShowEvent?.Invoke(screenName, false, "no interstitial cached");
                    return;
                }
                cached = false;
                Log("showing interstitial for " + screenName);
                AdDisplayedEvent?.Invoke(screenName, false);
                AdCompletedEvent?.Invoke(screenName, false);
                AdClosedEvent?.Invoke(screenName, false);
                Cache(screenName);
            }
        }
#pragma warning restore CS0067
    }
}
