using RGAdWaterfall;

/// <summary>
/// Supersonic manager.
/// </summary>
public class SupersonicManager : RGAdSDKManager
{
}
