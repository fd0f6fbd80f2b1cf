using System;
using ZalreLia.AdMediation;

/// <summary>
///     The game's entry point to ads: availability and shows of interstitials and rewarded videos
///     through the mediation.
/// </summary>
public static class RGAdSupportManager
{
    /// <summary>
    ///     Completion of every rewarded-video show; GameManager sets it in Start.
    /// </summary>
    public static Action<AdRequestInfo> OnRewardAdCompletion;

    public static bool IsInterstitialAvailable(string placement)
    {
        return RGAdMediationManager.IsInterstitialAvailable(placement);
    }

    public static void ShowInterstitialAd(string placement, Action<AdRequestInfo> callback = null)
    {
        RGAdMediationManager.ShowInterstitialAd(placement, callback);
    }

    public static bool IsVideoAvailable(string placement)
    {
        return RGAdMediationManager.IsVideoAdAvailable(placement);
    }

    public static void ShowVideoRewardAd(string placement)
    {
        RGAdMediationManager.ShowVideoAd(placement, OnRewardAdCompletion);
    }
}
