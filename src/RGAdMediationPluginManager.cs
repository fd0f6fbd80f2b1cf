/*
 * Sets up the ad mediation plugin. Initialize keeps one shared instance and creates a named game
 * object carrying this component. It nests that object under the plugin manager object when one
 * exists, then passes the optional file path and data on to the waterfall mediation manager. When
 * the added component starts, it keeps itself across scene loads and sets up the SDK controller.
 */
using System;
using UnityEngine;

using ZalreLia.Utilities;

/// <summary>
/// Ad mediation plugin manager.
/// </summary>
public class RGAdMediationPluginManager : RGAdWaterfall.AdMediationPluginManager
{
    /// <summary>
    /// Game objects
    /// </summary>
    private const string RG_ADMEDIATION_PLUGIN_GAME_OBJECT = "RGAdWaterfall";
    private const string RG_PLUGIN_GAME_OBJECT = "RGPluginManager";

    private static RGAdMediationPluginManager instance;
    public static GameObject adMediationPluginObj;

    public RGAdMediationPluginManager rgAdMediationPluginManager;


    /// <summary>
    /// The instance.
    /// </summary>
    public static RGAdMediationPluginManager Instance
    {
        get
        {
            // The cast makes this a plain reference check, skipping any overloaded equality
            // operator.
            if ( (object)instance == null )
            {
                instance = new RGAdMediationPluginManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Start
    /// </summary>
    void Start()
    {
        // Passing this component keeps it alive when a new scene loads.
        DontDestroyOnLoad(this);
        InitilizeAllExtSDKs();
    }

    /// <summary>
    /// Initiliaze the specified filePath and data.
    /// </summary>
    /// <param name="filePath">File path.</param>
    /// <param name="data">Data.</param>
    public static void Initialize(string filePath = null, string data = null)
    {
        instance = Instance;
        // Every call to Initialize creates another game object with this name.
        adMediationPluginObj = new GameObject(RG_ADMEDIATION_PLUGIN_GAME_OBJECT);
        // The shared instance and the added component are separate objects, and this field links
        // them.
        instance.rgAdMediationPluginManager = adMediationPluginObj.AddComponent<RGAdMediationPluginManager>();

        GameObject rgPlugin = GameObject.Find(RG_PLUGIN_GAME_OBJECT);
        if (rgPlugin != null)
        {
            // If no parent is found, the object stays at the scene root.
            adMediationPluginObj.transform.parent = rgPlugin.transform;
        }
        else
        {
            ZalreLiaLogs.Log("RGPluginManager Game Object Not Found !!");
        }

        RGAdWaterfall.RGAdMediationManager.Initialize(filePath, data);
    }

    /// <summary>
    /// Initilizes all ext SD ks.
    /// </summary>
    protected void InitilizeAllExtSDKs()
    {
        // This creates the SDK controller's shared instance if it does not exist yet.
        SDKController.InitializeSDKs();
        ZalreLiaLogs.Log("RGAdMediationPluginManager Start Method called");
    }

    //GetAdMediationPluginManagerGameObject
    public GameObject GetAdMediationPluginManagerGameObject()
    {
        return adMediationPluginObj;
    }
}
