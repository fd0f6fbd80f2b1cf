/*
 * Loads an asset bundle at scene start in a coroutine, keeps it in the public field, and logs how
 * many assets it holds and each asset's name, or logs the download error.
 */
using System.Collections;
using System.Collections.Generic;
using ZalreLia;
using UnityEngine;

public class ABTest : MonoBehaviour
{

    public AssetBundle bundle;

    void Start()
    {
        StartCoroutine(LoadAssetBundle());
    }

    IEnumerator LoadAssetBundle()
    {
        string fileName = "file:///D:/ZalreLia_Unity/AssetBundle.unity3d";
        // Version 1 is the cache key, so later runs read the bundle from the cache until this
        // number changes.
        WWW www = WWW.LoadFromCacheOrDownload(fileName, 1);
        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            bundle = www.assetBundle;

            Object[] objs = bundle.LoadAllAssets();
     

            Debug.Log(objs.Length);
            foreach (var item in objs)
            {
                Debug.Log(item.name);
            }
        }
        else
        {
            Debug.Log("Error in asset bundle loading, " + www.error);
        }
    }
}
