// Stand-in for the GreedyGame in-game ad SDK, an ad service that can't be had here: a campaign is
// ready as soon as the agent starts, and each ad unit's creative is a blank texture named after
// the unit (no ad server is reached).
using System.Collections.Generic;
using UnityEngine;

namespace GreedyGame
{
    public class GreedyGameAgent
    {
        public static GreedyGameAgent Instance { get; } = new GreedyGameAgent();

        readonly HashSet<string> units = new HashSet<string>();

        public bool IsCampaignAvailable { get; private set; }

        public void Init(string gameId, string[] unitIds)
        {
            units.UnionWith(unitIds);
            IsCampaignAvailable = true;
        }

        /// <summary>The unit's creative, or null for a unit the agent was not started with.</summary>
        public Texture2D GetNativeUnitTexture(string unitId)
        {
            if (!IsCampaignAvailable || !units.Contains(unitId)) return null;
            return new Texture2D(512, 256) { name = unitId };
        }
    }
}
