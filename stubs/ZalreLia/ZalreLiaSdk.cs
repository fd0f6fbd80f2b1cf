// Stand-in for the maker's ZalreLia plugin SDK (manager, plugins, RG analytics, logs): plain working replacement written from the game's calls; not the SDK's code.
using UnityEngine;

namespace ZalreLia
{
    public static class ZalreLiaManager
    {
        public static void Initialize() => Debug.Log("ZalreLia: manager initialized");
    }

    public static class PluginsManager
    {
        public static void InitializeRGAnalytics() => Debug.Log("ZalreLia: RG analytics initialized");
        public static void RegisterRGPushNotification() => Debug.Log("ZalreLia: RG push notifications registered");
        public static void InitializeRGGameVariablesPlugin() => Debug.Log("ZalreLia: RG game variables plugin initialized");
    }
}

namespace ZalreLia.RGA
{
    public enum EventPriority { High, Normal, Low }

    public class RGAEvent
    {
        public string name, subEventName;
        public string param_1, param_2, param_3, param_4, param_5, param_6, param_7, param_8, param_9;
        public string currencyName, currencyValue, accountBalance;

        /// <summary>Prints the event as one line, its fields in declaration order joined by " | ".</summary>
        public void Send(EventPriority priority)
        {
            Debug.Log("EVENT: " + string.Join(" | ", name, subEventName,
                param_1, param_2, param_3, param_4, param_5, param_6, param_7, param_8, param_9,
                currencyName, currencyValue, accountBalance));
        }
    }
}

namespace ZalreLia.Utilities
{
    public static class ZalreLiaLogs
    {
        public static void Log(string message) => Debug.Log(message);
        public static void LogError(string message) => Debug.Log("ERROR: " + message);
    }
}
