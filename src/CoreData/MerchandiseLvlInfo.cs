/*
 * Holds per-level figures for merchandise (earning, boost cost, boost success chance) and for PR
 * (earning per tap, tapping duration, agent chance and fee).
 */
using UnityEngine;


namespace CoreData
{
    public struct MerchandiseLvlInfo
    {
        public int earning;
        public int boostCost;
        public float boostSuccessChance;
    }

    public struct PRLvlInfo
    {
        public int earningPerTap;
        public float tappingDuration;
        public float agentChance;
        public int agentFee;
    }
}
