namespace ZalreLia.AdMediation
{
    /// <summary>
    ///     Ad networks known to the mediation. NONE marks a request no network has taken.
    /// </summary>
    public enum AdSdk
    {
        NONE,
        UNITYADS,
        POKKT
    }
}
