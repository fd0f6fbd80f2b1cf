using UnityEngine;
using RGAdWaterfall;


/// <summary>
/// SDK controller.
/// </summary>
public class SDKController
{

    private static SDKController instance;

    /// <summary>
    /// The constructor is private, so Instance is the only way to get an object.
    /// </summary>
    private SDKController()
    {
    }

    /// <summary>
    /// The instance.
    /// </summary>
    public static SDKController Instance
    {
        get
        {
            if ( instance == null )
            {
                instance = new SDKController();
            }
            return instance;
        }
    }

    /// <summary>
    /// Initilizes all ext SD ks.
    /// </summary>
    public static void InitializeSDKs()
    {
        // This only makes sure the singleton exists; it starts no SDK.
        instance = Instance;
    }
}
