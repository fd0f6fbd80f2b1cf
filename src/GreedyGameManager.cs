/*
 * Keeps this manager's game object alive across scene loads, and Init starts the GreedyGame agent
 * with a campaign loader listener.
 */
using UnityEngine;
using GreedyGame.Runtime;

public class GreedyGameManager : Analytics.MonoSingleton<GreedyGameManager>
{
    private void Awake()
    {
        // Marks the whole game object as persistent, so a scene change does not destroy it.
        DontDestroyOnLoad(transform.gameObject);
    }
    public void Init()
    {
        Debug.Log("### GreedyGameManager");
        Debug.Log("### GreedyGameManager11111");
        GreedyGameAgent.Instance.init(new GreedyCampaignLoader.GreedyAgentListener());
        Debug.Log("### GreedyGameManager22222");
    }
}
