using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// Facility for the stadium: its level sets the energy capacity and the energy refill time.
    /// </summary>
    [Serializable]
    public class Stadium : Facility
    {
        [SerializeField]
        private int[] energyCapacity;
        [SerializeField]
        private float[] minutesToRefilEnergy;

        public Stadium(int[] energyCapacity, float[] minutesToRefilEnergy, int[] cost, int[] time) : base(cost, time)
        {
            this.energyCapacity = energyCapacity;
            this.minutesToRefilEnergy = minutesToRefilEnergy;
            facilityName = FacilityName.STADIUM;
            timerSubscriberKey = "Stadium";
            description = "upgrading the stadium raises the energy capacity and refills energy sooner";
        }

        /// <summary>
        /// Level 1 reads index 0, as in ClubHouse.
        /// </summary>
        public StadiumLvlInfo GetCurrentStadiumLvlInfo()
        {
            return GetStadiumLvlInfo(facilityLevel - 1);
        }

        /// <summary>
        /// What the next upgrade brings, or an empty info at the highest level, as in ClubHouse.
        /// </summary>
        public StadiumLvlInfo GetNextStadiumLvlInfo()
        {
            if (IsUpgradeAble())
            {
                return GetStadiumLvlInfo(facilityLevel);
            }
            return new StadiumLvlInfo();
        }

        private StadiumLvlInfo GetStadiumLvlInfo(int index)
        {
            return new StadiumLvlInfo
            {
                energyCapacity = energyCapacity[index],
                refillTime = minutesToRefilEnergy[index]
            };
        }
    }
}
