namespace ZalreLia.AdMediation
{
    /// <summary>
    ///     Kinds of request the mediation makes to an ad network.
    /// </summary>
    public enum RequestType
    {
        AD_PRELOAD,
        AD_SHOW
    }
}
