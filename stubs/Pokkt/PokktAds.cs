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

/// <summary>The game subscribes to VideoAd's and Interstitial's events and shows through them.</summary>
        public static readonly VideoAds VideoAd = new VideoAds();
        public static readonly InterstitialAds Interstitial = new InterstitialAds();

#pragma warning disable CS0067 // AdSkippedEvent: ads in this stand-in always play to the end.
        /// <summary>One kind of ad: cached one at a time; a show uses it up and caches the next.</summary>
        public abstract class AdKind
        {
            readonly bool rewarded;
            readonly string label;
            bool cached;

            protected AdKind(bool rewarded, string label)
            {
                this.rewarded = rewarded;
                this.label = label;
            }

            public event Action<string, bool, bool> AdAvailabilityEvent;
            public event Action<string, bool, float> AdCachingCompletedEvent;
            public event Action<string, bool, string> AdCachingFailedEvent;
            public event Action<string, bool> AdDisplayedEvent;
            public event Action<string, bool, string> AdFailedToShowEvent;
            public event Action<string, bool> AdSkippedEvent;
            public event Action<string, bool> AdCompletedEvent;
            public event Action<string, bool> AdClosedEvent;

            internal void Cache(string screenName)
            {
                cached = CacheAds;
                if (cached)
                {
                    Log(label + " cached");
                    AdCachingCompletedEvent?.Invoke(screenName, rewarded, rewarded ? VideoReward : 0f);
                    AdAvailabilityEvent?.Invoke(screenName, rewarded, true);
                }
                else
                {
                    Log(label + " caching failed");
                    AdCachingFailedEvent?.Invoke(screenName, rewarded, "no " + label + " to cache");
                }
            }

            // Displayed, completed, the reward (rewarded kind only), closed; then the next is cached.
            protected void Show(string screenName, Action reward)
            {
                if (!cached)
                {
                    Log("no " + label + " cached for " + screenName);
                    AdFailedToShowEvent?.Invoke(screenName, rewarded, "no " + label + " cached");
                    return;
                }
                cached = false;
                Log("showing " + label + " for " + screenName);
                AdDisplayedEvent?.Invoke(screenName, rewarded);
                AdCompletedEvent?.Invoke(screenName, rewarded);
                reward?.Invoke();
                AdClosedEvent?.Invoke(screenName, rewarded);
                Cache(screenName);
            }
        }

        public sealed class VideoAds : AdKind
        {
            internal VideoAds() : base(true, "rewarded video") { }

            public event Action<string, float> AdGratifiedEvent;

            public void ShowRewarded(string screenName)
            {
                Show(screenName, () => AdGratifiedEvent?.Invoke(screenName, VideoReward));
            }
        }

        public sealed class InterstitialAds : AdKind
        {
            internal InterstitialAds() : base(false, "interstitial") { }

            public void ShowNonRewarded(string screenName)
            {
                Show(screenName, null);
            }
        }
#pragma warning restore CS0067
    }
}
