// Stand-in for the UnityAndroidExtras toast plugin: plain working replacement written from the game's calls; not the plugin's code.
using UnityEngine;

/// <summary>Toast lengths; the game passes (int)SIZES.SMALL as a length.</summary>
public enum SIZES { SMALL, MEDIUM, LARGE }

public class UnityAndroidExtras
{
    public static UnityAndroidExtras instance { get; } = new UnityAndroidExtras();

    UnityAndroidExtras() { }

    public void makeToast(string message, int length = 0) => Debug.Log("TOAST: " + message);
}
