using UnityEngine;
using System;


namespace CoreData
{
    /// <summary>
    /// Base class for all facility used in the game
    /// </summary>
    [Serializable]
    public class Facility 
    {
        [SerializeField]
        protected int facilityLevel;
        [SerializeField]
        protected string facilityName;
        [SerializeField]
        protected string description;
        [SerializeField]
        private int[] upgradeCost;
        [SerializeField]
        private int[] upgradeTimeInSeconds;
        /// <summary>
        /// A const is not an instance field, so it is never written out with the serialized data.
        /// </summary>
        [SerializeField]
        private const int MAX_LVL = 10;
        [SerializeField]
        private ITimerSubscriber timerSubscriber;
        [SerializeField]
        protected string timerSubscriberKey;
        
        /// <summary>
        /// initialize facility with cost and time
        /// </summary>
        public Facility(int[] costs, int[] times)
        {
            upgradeCost = costs;
            upgradeTimeInSeconds = times;
            // Levels start at 1, so index 0 of the cost and time arrays belongs to level 1 and is
            // never read for an upgrade.
            facilityLevel = 1;
            timerSubscriber = null;
        }

        /// <summary>
        /// Get Current level of facility
        /// </summary>
        public int GetLevel()
        {
            return facilityLevel;
        }

        /// <summary>
        /// Getter for facility name
        /// </summary>
        public string Name
        {
            get { return facilityName; }
        }

        /// <summary>
        /// Getter and setter for timer subscriber
        /// </summary>
        public ITimerSubscriber TimerSubscriber
        {
            get { return timerSubscriber; }
            set { timerSubscriber = value ;}
        }

        /// <summary>
        /// Getter for time subscriber key
        /// </summary>
        public string TimerSubscriberKey
        {
            get { return timerSubscriberKey; }
        }
        
        /// <summary>
        /// check if upgrade is possible
        /// </summary>
        /// <returns>true if upgrade is upgrade is possible false if not</returns>
        public bool IsUpgradeAble() 
        {
            // Levels run from 1 to 10, so upgrades stop once facilityLevel reaches 10.
            return MAX_LVL > facilityLevel; 
        }
        
        /// <summary>
        /// Get cost to upgrade facility wrt current level
        /// </summary>
        /// <returns>cost if upgrade is possible otherwise returns 0</returns>
        public int GetUpgradeCost()
        {
            // facilityLevel is the index of the next level, so level 1 reads upgradeCost[1]; the
            // array needs MAX_LVL entries.
            if (IsUpgradeAble())
                return upgradeCost[facilityLevel];
            else
                return 0;
        }
        
        /// <summary>
        /// Get Time in seconds to upgrade facility wrt current level
        /// </summary>
        /// <returns>Time if upgrade is possible otherwise returns 0</returns>
        public int GetUpgradeTimeInSeconds()
        {
            // Indexed the same way as GetUpgradeCost, so this array also needs MAX_LVL entries.
            if (IsUpgradeAble())
                return upgradeTimeInSeconds[facilityLevel];
            else
                return 0;
        }
        
        /// <summary>
        /// upgrade facility if it is not at maximum level
        /// </summary>
        public void UpgradeFacility()
        {
            // Only raises the level; the cost and timer are not checked here, so callers order
            // those steps.
            if (IsUpgradeAble())
            {
                facilityLevel++;
            }
        }

        /// <summary>
        /// Check if Facility is upgrading
        /// </summary>
        /// <param name="centralTimer">Object of central timer</param>
        /// <returns>returns bool true if it is upgrading and false if it not or upgrading is compelte</returns>
        public bool IsUpgrading(ICentralTimer centralTimer)
        {
            // A null timer means the cached subscriber is left as it was.
            if (centralTimer == null) return false;
            // Refreshes the cached subscriber from the central timer, which IsUpgradeCompleted
            // later relies on.
            if (centralTimer.HasExistingSubscriber(timerSubscriberKey))
            {
                timerSubscriber = centralTimer.GetSubscriber(timerSubscriberKey);
            }
            else
            {
                timerSubscriber = null;
            }

            if (timerSubscriber == null) return false;
            if (timerSubscriber.IsDone()) return false;
            return true;
        }

        /// <summary>
        /// Check is facility is upgraded or not
        /// </summary>
        /// <returns>true if facility is upgraded otherwise false</returns>
        public bool IsUpgradeCompleted()
        {
            // Reads only the subscriber cached by IsUpgrading or the setter, so it can be stale
            // until IsUpgrading runs again.
            if (timerSubscriber != null && timerSubscriber.IsDone())
                return true;
            return false;
        }

        /// <summary>
        /// Getter for description
        /// </summary>
        public string Description
        {
            get { return description; }
        }

    }
}
