// Stand-in for the GreedyGame SDK: plain working replacement written from the game's calls; not the SDK's code.
using UnityEngine;

namespace GreedyGame.Runtime
{
    public class GreedyGameAgent
    {
        public static GreedyGameAgent Instance { get; } = new GreedyGameAgent();

        GreedyGameAgent() { }

        /// <summary>The listener given to init; null until then.</summary>
        public GreedyCampaignLoader.GreedyAgentListener Listener { get; private set; }

        public void init(GreedyCampaignLoader.GreedyAgentListener listener)
        {
            Listener = listener;
            Debug.Log("GreedyGame: agent initialized" + (listener == null ? " without a listener" : " with a listener"));
        }
    }

    public static class GreedyCampaignLoader
    {
        /// <summary>Receives the agent's campaign events; the game's code overrides none.</summary>
        public class GreedyAgentListener { }
    }
}
