using RGAdWaterfall;

/// <summary>
/// Fuseboxx manager.
/// </summary>
public class FuseboxxManager : RGAdSDKManager
{
}
