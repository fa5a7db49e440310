using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// Facility for merchandise: its level sets the earning collected from the shop and the chance
    /// that a boost succeeds.
    /// </summary>
    [Serializable]
    public class Merchandise : Facility
    {
        [SerializeField]
        private int[] earningPerLevel;
        [SerializeField]
        private float[] boostSuccessChance;
        [SerializeField]
        private string collectionKey;

        public Merchandise(int[] earningPerLevel, float[] boostSuccessChance, int[] cost, int[] time) : base(cost, time)
        {
            this.earningPerLevel = earningPerLevel;
            this.boostSuccessChance = boostSuccessChance;
            facilityName = FacilityName.MERCHANDISE;
            timerSubscriberKey = "Merchandise";
            collectionKey = "MerchandiseCollection";
            description = "upgrading merchandise earns more coins from every collection";
        }

        /// <summary>
        /// Key of the central timer that counts down to the next collection.
        /// </summary>
        public string CollectionKey
        {
            get { return collectionKey; }
        }

        /// <summary>
        /// Level 1 reads index 0, as in ClubHouse. The balance data has no boost costs, so a boost
        /// costs a tenth of the level's earning.
        /// </summary>
        public MerchandiseLvlInfo GetCurrentMerchandiseLvlInfo()
        {
            return new MerchandiseLvlInfo
            {
                earning = earningPerLevel[facilityLevel - 1],
                boostCost = earningPerLevel[facilityLevel - 1] / 10,
                boostSuccessChance = boostSuccessChance[facilityLevel - 1]
            };
        }

        /// <summary>
        /// What the next upgrade brings, or an empty info at the highest level, as in ClubHouse.
        /// </summary>
        public MerchandiseLvlInfo GetNextMerchandiseLvlInfo()
        {
            if (!IsUpgradeAble())
            {
                return new MerchandiseLvlInfo();
            }
            return new MerchandiseLvlInfo
            {
                earning = earningPerLevel[facilityLevel],
                boostSuccessChance = boostSuccessChance[facilityLevel]
            };
        }
    }
}
