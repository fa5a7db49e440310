/*
 * Tracks an energy pool that refills with wall-clock time. RefillEnery turns the minutes since
 * lastRefillTime into whole energy units. Both the refill and the CurrentEnergy setter go through
 * CheckUpperLimit, so energy never rises above maxEnergy. MatchStarted spends energy only after
 * CanPlayNextMatch approves the cost.
 */
using System;
using UnityEngine;

namespace CoreData
{
    [System.Serializable]
    public class Energy {
        [SerializeField]
        const int MIN_ENERGY = 1;
        [SerializeField]
        int maxEnergy;
        [SerializeField]
        int currentEnergy;
        [SerializeField]
        DateTime lastRefillTime;
        [SerializeField]
        float mINUTE_TO_REFIL = 2;

        /// <summary>
        /// The pool starts full, and the refill clock starts at construction in local time
        /// (DateTime.Now).
        /// </summary>
        public Energy(int maxEnergy)
        {
            this.maxEnergy = maxEnergy;
            currentEnergy = maxEnergy;
            lastRefillTime = DateTime.Now;
        }

        public int CurrentEnergy {
            get { return currentEnergy; }
            set {
                currentEnergy = value;
                CheckUpperLimit();
            }
        }

        public int MaxEnergy  {
            get { return maxEnergy; }
            set { maxEnergy = value; }
        }

        public float MINUTE_TO_REFIL
        {
            get { return mINUTE_TO_REFIL; }
            set { mINUTE_TO_REFIL = value; }
        }

        /// <summary>
        /// Adds one unit per full interval elapsed. For example, with a 2-minute interval and 7
        /// minutes passed, it adds 3 units; the remainder of 1 minute moves lastRefillTime to 1
        /// minute before now, so that minute counts toward the next unit. Nothing changes unless
        /// strictly more than one interval has passed, so exactly 2 minutes adds nothing.
        /// </summary>
        public void RefillEnery() {
            // calculated timespans
            DateTime nowDate = DateTime.Now;
            double passedMinutes = nowDate.Subtract(lastRefillTime).TotalMinutes;
            float minToRefill = ApplyVipFactor();
            if (passedMinutes > minToRefill ) {
                int newEnergy = (int)(passedMinutes / minToRefill);
                currentEnergy += newEnergy;
                CheckUpperLimit();

                //Calculate remaining date 
                int remaining = (int)(passedMinutes % minToRefill);
                nowDate = nowDate.AddMinutes((-remaining)); //recalculate total time 
                lastRefillTime = nowDate;
            }
        }
        /// <summary>
        /// Clamps only from above.
        /// </summary>
        void CheckUpperLimit() {
            if (currentEnergy > maxEnergy ) currentEnergy = maxEnergy;
        }

        public bool CanPlayNextMatch(int requiredEnergy) {
            if (currentEnergy >= requiredEnergy)
                return true;
            else return false;
        }

        /// <summary>
        /// Energy drops only when CanPlayNextMatch returns true; on false it stays as it was.
        /// </summary>
        public bool MatchStarted(int requriedEnergy)
        {
            if (CanPlayNextMatch(requriedEnergy))
            {
                currentEnergy = currentEnergy - requriedEnergy;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the configured interval unchanged; RefillEnery reads the interval through this
        /// method.
        /// </summary>
        public float ApplyVipFactor() {
            return mINUTE_TO_REFIL;
        }

        /// <summary>
        /// True whenever energy is below the maximum, by any amount.
        /// </summary>
        public bool CanBuyEnergy() {
            if (currentEnergy < maxEnergy ) {
                return true;
            }
                
            return false;
        }
    }
}
