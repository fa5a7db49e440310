using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// Facility for training: its level sets how many skill points a training gives and how many
    /// players can train at once.
    /// </summary>
    [Serializable]
    public class TrainingFacility : Facility
    {
        [SerializeField]
        private int[] trainingLimit;
        [SerializeField]
        private int[] maxTrainablePlayer;

        public TrainingFacility(int[] trainingLimit, int[] maxTrainablePlayer, int[] cost, int[] time) : base(cost, time)
        {
            this.trainingLimit = trainingLimit;
            this.maxTrainablePlayer = maxTrainablePlayer;
            facilityName = FacilityName.TRAINING;
            timerSubscriberKey = "Training";
            description = "upgrading the training ground trains more players at once and raises their skills further";
        }

        /// <summary>
        /// Level 1 reads index 0, as in ClubHouse.
        /// </summary>
        public TrainingInfo GetCurrentTrainingInfo()
        {
            return new TrainingInfo
            {
                trainingLimit = trainingLimit[facilityLevel - 1],
                maxTrainablePlayer = maxTrainablePlayer[facilityLevel - 1]
            };
        }

        /// <summary>
        /// What the next upgrade brings, or an empty info at the highest level, as in ClubHouse.
        /// </summary>
        public TrainingInfo GetNextTrainingInfo()
        {
            if (!IsUpgradeAble())
            {
                return new TrainingInfo();
            }
            return new TrainingInfo
            {
                trainingLimit = trainingLimit[facilityLevel],
                maxTrainablePlayer = maxTrainablePlayer[facilityLevel]
            };
        }
    }
}
