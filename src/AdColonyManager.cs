using RGAdWaterfall;

/// <summary>
/// Ad colony manager.
/// </summary>
public class AdColonyManager : RGAdSDKManager
{
}
