// Stand-in for the AdMob manager and the Flurry Android analytics plugins: plain working replacement written from the game's calls; not their code. Both only log.
using UnityEngine;

public static class AdmobManager
{
    public enum CarrierType { GOOGLE_PLAY_STORE }

    public static void Init(CarrierType carrier) => Debug.Log("AdMob: initialized for " + carrier);
}

namespace Analytics
{
    public static class FlurryAndroid
    {
        public static void LogEvent(string eventName) => Debug.Log("Flurry: event " + eventName);
    }
}
