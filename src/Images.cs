/*
 * Loads textures from the Resources TEXTURES folder by image type name and keeps them in a static
 * Hashtable shared by all callers, until ReleaseAllImages clears it and unloads unused assets.
 */
using UnityEngine;
using System.Collections;

public class Images : MonoBehaviour
{


    static System.Collections.Hashtable imageCache = new System.Collections.Hashtable();

    public static Texture2D getTexture(IMAGE_TYPE IMAGE_ID)
    {
        // A Hashtable returns null for a missing key, so this branch covers both an uncached id
        // and a cached failed load; ContainsKey picks assignment over Add because Add throws on an
        // existing key.
        if (imageCache[IMAGE_ID] == null)
        {
            if (imageCache.ContainsKey(IMAGE_ID))
            {
                imageCache[IMAGE_ID] = Resources.Load("TEXTURES/" + IMAGE_ID) as Texture2D;
            }
            else
            {
                imageCache.Add(IMAGE_ID, Resources.Load("TEXTURES/" + IMAGE_ID) as Texture2D);
            }
        }
        return imageCache[IMAGE_ID] as Texture2D;

    }
    public static void ReleaseAllImages()
    {
        if (imageCache.Count > 0)
        {
            imageCache.Clear();
            Resources.UnloadUnusedAssets();
        }
    }



}
