using System;
using UnityEngine;

namespace CoreData
{
    /// <summary>
    /// Facility for club house
    /// It upgrades club house
    /// </summary>
    [Serializable]
    public class ClubHouse : Facility
    {
        [SerializeField]
        private int[] negotiationSuccess;
        [SerializeField]
        private int[] lowerIncreaseLimits;
        [SerializeField]
        private int[] upperIncreaseLimits;
        [SerializeField]
        private int[] lowerFacilityRating;
        [SerializeField]
        private int[] upperFacilityRating;
        
        /// <summary>
        /// Instantiate club house with negotiation success rates, limits, costs, times and facility ratings
        /// </summary>
        /// <param name="lowerFacilityRating"> lower limit for packs to get new player</param>
        /// <param name="upperFacilityRating"> upper limit for packs to get new player</param>
        public ClubHouse(int[] negotiationSuccess, int[] lowerLimits, int[] upperLimits, int[] costs, int[] time, int[] lowerFacilityRating, int[] upperFacilityRating) : base(costs, time)
        {
            this.negotiationSuccess = negotiationSuccess;
            this.lowerIncreaseLimits = lowerLimits;
            upperIncreaseLimits = upperLimits;
            facilityName = FacilityName.CLUB_HOUSE;
            timerSubscriberKey = "ClubHouse";
            
            description = "upgrading club house gives you better negotiation chances and better prices when selling players";
            this.lowerFacilityRating = lowerFacilityRating;
            this.upperFacilityRating = upperFacilityRating;
        }

        /// <summary>
        /// Get current club house info
        /// </summary>
        /// <returns> Current club house info</returns>
        public ClubHouseInfo GetCurrentClubHouseInfo()
        {
            Debug.Log(facilityName + " facility lvl: " + facilityLevel);
            // Arrays are indexed from zero while levels start at 1, so level 3 reads index 2.
            return GetClubHouseInfo(this.facilityLevel-1);
        }
        
        /// <summary>
        /// Get next club house info
        /// </summary>
        /// <returns>Next club house info if possible otherwise returns empty ClubHouseInfo</returns>
        public ClubHouseInfo GetNextClubHouseInfo()
        {
            // At the maximum level, index facilityLevel would be past the last configured level,
            // so an empty info is returned instead.
            if(IsUpgradeAble())
            {
                return GetClubHouseInfo(this.facilityLevel);
            }
            
            return new ClubHouseInfo();
        }
        
        /// <summary>
        /// Get Negotiation Success rate, lower limit of negotiation selling and upper limit of negotiation selling using index
        /// </summary>
        /// <param name="index"> Current Level of index is current level - 1.
        ///                      For next level, level - 1 + 1 which is level </param>
        /// <returns>ClubHouseInfo obj</returns>
        private ClubHouseInfo GetClubHouseInfo(int index)
        {
            Debug.Log("Index: " + index);
            // Each per-level array must hold at least as many entries as the highest level used,
            // or this indexer throws.
            return new ClubHouseInfo
            {
                negotiationSuccessRate = negotiationSuccess[index],
                lowerLimitOfIncrease = lowerIncreaseLimits[index],
                upperLimitOfIncrease = upperIncreaseLimits[index]
            };
        }
        
        public int[] NegotiationSuccess
        {
            get { return negotiationSuccess; }
            set { negotiationSuccess = value; }
        }

        public int[] LowerIncreaseLimits
        {
            get { return lowerIncreaseLimits; }
            set { lowerIncreaseLimits = value; }
        }

        public int[] UpperIncreaseLimits
        {
            get { return upperIncreaseLimits; }
            set { upperIncreaseLimits = value; }
        }

        public int[] LowerFacilityRating
        {
            get { return lowerFacilityRating; }
            set { lowerFacilityRating = value; }
        }

        public int[] UpperFacilityRating
        {
            get { return upperFacilityRating; }
            set { upperFacilityRating = value; }
        }

        /// <summary>
        /// Get Player Distribution amongs grades
        /// </summary>
        public PlayerGradeDistribution GetPlayerDistribution(PlayerGrade grade)
        {
            // Any grade other than A, B or C falls through to the S pack.
            if (grade.Grade == Grade.A)
            {
                return PlayerDistributionForAPack();
            }
            else if (grade.Grade == Grade.B)
            {
                return PlayerDistributionForBPack();
            }
            else if (grade.Grade == Grade.C)
            {
                return PlayerDistributionForCPack();
            }
            else
            {
                return PlayerDistributionForSPack();
            }
        }

        /// <summary>
        /// Get Player Distribution for C Pack
        /// </summary>
        private PlayerGradeDistribution PlayerDistributionForCPack()
        {
            // Each level moves 2 percentage points from C to B, so level 1 gives 98/2 and level 10
            // gives 80/20, and the two always sum to 100.
            return new PlayerGradeDistribution
            {
                classC = 100 - 2 * this.facilityLevel,
                classB = 2 * this.facilityLevel,
                classA = 0,
                classS = 0,
                cost = 1000
            };
        }
        
        /// <summary>
        /// Get Player Distribution for B Pack
        /// </summary>
        private PlayerGradeDistribution PlayerDistributionForBPack()
        {
            // Same 2-points-per-level shift, from B toward A.
            return new PlayerGradeDistribution
            {
                classC = 0,
                classB = 100 - 2 * this.facilityLevel,
                classA = 2 * this.facilityLevel,
                classS = 0,
                cost = 2000
            };
        }
        
        /// <summary>
        /// Get Player Distribution for A Pack
        /// </summary>
        private PlayerGradeDistribution PlayerDistributionForAPack()
        {
            // Same 2-points-per-level shift, from A toward S.
            return new PlayerGradeDistribution
            {
                classC = 0,
                classB = 0,
                classA = 100 - 2 * this.facilityLevel,
                classS = 2 * this.facilityLevel,
                cost = 5000
            };
        }
        
        /// <summary>
        /// Get Player Distribution for S Pack
        /// </summary>
        private PlayerGradeDistribution PlayerDistributionForSPack()
        {
            // The S pack is fixed at 100 percent S and does not depend on the club house level.
            return new PlayerGradeDistribution
            {
                classA = 0,
                classB = 0,
                classC = 0,
                classS = 100,
                cost = 50
            };
        }

        /// <summary>
        /// Get Player rating after applying club house level
        /// </summary>
        /// <param name="playerGrade">grade of player</param>
        /// <returns>rating of player</returns>
        public int GetPlayerRating(PlayerGrade playerGrade)
        {
            // Only rolls a rating when the level's lower bound is still below the grade's maximum;
            // otherwise the grade maximum is returned as it is.
            if (lowerFacilityRating[GetLevel() - 1] < playerGrade.MaximumRating)
            {
                System.Random r = new System.Random();
                // Random.Next excludes the upper bound, so with bounds 60 and 70 the result is 60
                // to 69; the upper bound must not be below the lower one or this throws.
                return r.Next(lowerFacilityRating[GetLevel() - 1], upperFacilityRating[GetLevel() - 1]);
            }

            return playerGrade.MaximumRating;
        }
    }
}
