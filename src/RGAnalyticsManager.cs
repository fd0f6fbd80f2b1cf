using UnityEngine;

public class RGAnalyticsManager : MonoBehaviour
{
    /// <summary>
    /// Unity calls Awake once when this component loads, so the analytics plugin is initialized
    /// here before any code uses the component.
    /// </summary>
    void Awake()
    {
        ZalreLia.PluginsManager.InitializeRGAnalytics();
        Debug.Log("###Initialize CAlled");
    }
    /// <summary>
    /// Static, so callers need no instance of the component; any parameter after the event name
    /// that is omitted is passed on as an empty string rather than null.
    /// </summary>
    public static void SendEvent(string eventname ,string subeventname =   "",string  param1 = "" ,string param2 ="" , string param3 = "",string param4 = "" ,string param5 = "",string param6 = "",string param7 = "",string param8 = "",string param9 = "",string curr_name = "",string curr_value = "" , string acc_balance = "" )
    {
        Debug.Log("###"+eventname);

        // Each argument is copied to one event field; curr_name, curr_value and acc_balance go to
        // currencyName, currencyValue and accountBalance.
        ZalreLia.RGA.RGAEvent rgAEvent = new ZalreLia.RGA.RGAEvent
        {
            name = eventname,
            subEventName = subeventname,
            param_1 = param1,
            param_2 = param2,
            param_3 = param3,
            param_4 = param4,
            param_5 = param5,
            param_6 = param6,
            param_7 = param7,
            param_8 = param8,
            param_9 = param9,
            currencyName = curr_name,
            currencyValue = curr_value,
            accountBalance = acc_balance
        };
        // Every event is sent with High priority, since callers cannot choose another.
        rgAEvent.Send(ZalreLia.RGA.EventPriority.High);
    }
}
