using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// Facility for public relations: its level sets the interview's earning per tap, its duration
    /// and the agent's chance and fee. Taps add up in the vault, whose milestones pay rewards.
    /// </summary>
    [Serializable]
    public class PublicRelations : Facility
    {
        [SerializeField]
        private int[] earningPerTap;
        [SerializeField]
        private float[] tapDuration;
        [SerializeField]
        private float[] agentChance;
        [SerializeField]
        private int[] agentFee;
        [SerializeField]
        private int[] milestones;
        [SerializeField]
        private int[] milestoneReward;
        [SerializeField]
        private Currency[] milestoneRewardType;
        [SerializeField]
        private int totalTapCount;

        public PublicRelations(int[] earningPerTap, float[] tapDuration, float[] agentChance, int[] agentFee, int[] cost, int[] time,
                               int[] milestones, int[] amounts, Currency[] currencies) : base(cost, time)
        {
            this.earningPerTap = earningPerTap;
            this.tapDuration = tapDuration;
            this.agentChance = agentChance;
            this.agentFee = agentFee;
            this.milestones = milestones;
            milestoneReward = amounts;
            milestoneRewardType = currencies;
            totalTapCount = 0;
            facilityName = FacilityName.PUBLIC_RELATION;
            timerSubscriberKey = "PublicRelations";
            description = "upgrading public relations earns more coins for every tap in an interview";
        }

        public int TotalTapCount
        {
            get { return totalTapCount; }
            set { totalTapCount = value; }
        }

        public int[] Milestones
        {
            get { return milestones; }
        }

        public int[] MilestoneReward
        {
            get { return milestoneReward; }
        }

        public Currency[] MilestoneRewardType
        {
            get { return milestoneRewardType; }
        }

        /// <summary>
        /// Level 1 reads index 0, as in ClubHouse.
        /// </summary>
        public PRLvlInfo GetCurrentPRLvlInfo()
        {
            return new PRLvlInfo
            {
                earningPerTap = earningPerTap[facilityLevel - 1],
                tappingDuration = tapDuration[facilityLevel - 1],
                agentChance = agentChance[facilityLevel - 1],
                agentFee = agentFee[facilityLevel - 1]
            };
        }

        /// <summary>
        /// What the next upgrade brings, or an empty info at the highest level, as in ClubHouse.
        /// </summary>
        public PRLvlInfo GetNextPRLvlInfo()
        {
            if (!IsUpgradeAble())
            {
                return new PRLvlInfo();
            }
            return new PRLvlInfo
            {
                earningPerTap = earningPerTap[facilityLevel],
                tappingDuration = tapDuration[facilityLevel],
                agentChance = agentChance[facilityLevel],
                agentFee = agentFee[facilityLevel]
            };
        }
    }
}
