namespace ZalreLia.AdMediation
{
    /// <summary>
    ///     Kinds of ad the mediation serves.
    /// </summary>
    public enum AdType
    {
        AD_INTERSTITIAL,
        AD_REWARD_VIDEO
    }
}
