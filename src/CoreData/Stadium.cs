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

    }
}
