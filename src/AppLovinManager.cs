using RGAdWaterfall;

/// <summary>
/// App lovin manager.
/// </summary>
public class AppLovinManager : RGAdSDKManager
{
}
