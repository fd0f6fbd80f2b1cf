using UnityEngine;
using ZalreLia.Utilities;

namespace ZalreLia.AdMediation
{
    /// <summary>
    ///     Base of every ad network adapter. An adapter registers itself with
    ///     RGAdMediationManager.RegisterAdSDK from its Awake and reports the outcome of each
    ///     preload or show through RGAdMediationManager.OnAdRequestSuccess / OnAdRequestFailed.
    /// </summary>
    public abstract class RGAdSDK : MonoBehaviour
    {
        /// <summary>
        ///     The engine calls only the most derived Awake, so adapters declaring their own Awake
        ///     must call base.Awake() themselves.
        /// </summary>
        protected void Awake()
        {
            ZalreLiaLogs.Log("RGAdSDK.Awake()->>Called, Adapter: " + GetType().Name);
        }

        internal abstract bool IsInterstitialAvailable(string placement);

        internal abstract bool IsRewardVideoAvailable(string placement);

        internal abstract void PreloadInterstitialAds(string placement);

        internal abstract void PreloadVideoAd(string placement);

        internal abstract void ShowInterstitialAds(string placement);

        internal abstract void ShowVideoAd(string placement);
    }
}
