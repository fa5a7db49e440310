/*
 * Builds fixed coin tables keyed by LeagueLevel when constructed and answers lookups from them.
 * The constructor fills the match fee, win bonus, loss bonus and season-end reward tables, and
 * each getter indexes one of them directly, so a level that was not added here makes the lookup
 * throw KeyNotFoundException. The win bonus doubles per level from 50 at S1 to 800 at S5, and the
 * loss bonus is half the win bonus at every level, so S3, for example, pays 200 for a win and 100
 * for a loss.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CoreData
{
    public class SeasonEconomy
    {
        //Entry fee
        Dictionary<LeagueLevel, int> seasonEntryFee;
        //Match win/loss bonus
        Dictionary<LeagueLevel, int> matchFee;
        Dictionary<LeagueLevel, int> matchWinBonus;
        Dictionary<LeagueLevel, int> matchLossBonus;

        List<int> season1Bonus;
        List<int> season2Bonus;
        List<int> season3Bonus;
        List<int> season4Bonus;
        List<int> season5Bonus;
        
    Dictionary<LeagueLevel, List<int>> seasonendReward;
    
    public SeasonEconomy()
        {
            PopulateMatchFee();
            PopulateMatchWinBonus();
            PopulateMatchLossBonus();
            SeasonEndReardBonus();
    }
    
    /// <summary>
    /// Each level gets three amounts in descending order, and the amounts rise with the level: S1
    /// holds 1500, 1000, 800 and S5 holds 5000, 4000, 3000.
    /// </summary>
    void SeasonEndReardBonus()
    {
        season1Bonus    = new List<int>();
        season1Bonus.Add(1500);
        season1Bonus.Add(1000);
        season1Bonus.Add(800);
        
        season2Bonus    = new List<int>();
        season2Bonus.Add(2000);
        season2Bonus.Add(1500);
        season2Bonus.Add(1000);
        
        season3Bonus    = new List<int>();
        season3Bonus.Add(3000);
        season3Bonus.Add(2000);
        season3Bonus.Add(1500);
        
        season4Bonus    = new List<int>();
        season4Bonus.Add(4000);
        season4Bonus.Add(3000);
        season4Bonus.Add(2000);
        
        season5Bonus    = new List<int>();
        season5Bonus.Add(5000);
        season5Bonus.Add(4000);
        season5Bonus.Add(3000);


        seasonendReward = new Dictionary<LeagueLevel, List<int>>();
        seasonendReward.Add(LeagueLevel.S1 , season1Bonus);
        seasonendReward.Add(LeagueLevel.S2, season2Bonus);
        seasonendReward.Add(LeagueLevel.S3, season3Bonus);
        seasonendReward.Add(LeagueLevel.S4, season4Bonus);
        seasonendReward.Add(LeagueLevel.S5, season5Bonus);
    }
    
    void PopulateSeasonEntryFee()
        {
            seasonEntryFee = new Dictionary<LeagueLevel, int>();
            seasonEntryFee.Add(LeagueLevel.S1 , 5);
            seasonEntryFee.Add(LeagueLevel.S2, 5);
            seasonEntryFee.Add(LeagueLevel.S3, 5);
            seasonEntryFee.Add(LeagueLevel.S4, 5);
            seasonEntryFee.Add(LeagueLevel.S5, 5);
    }
        void PopulateMatchFee()
        {
            //Match Fee
            matchFee = new Dictionary<LeagueLevel, int>();
            matchFee.Add(LeagueLevel.S1, 30);
            matchFee.Add(LeagueLevel.S2, 60);
            matchFee.Add(LeagueLevel.S3, 125);
            matchFee.Add(LeagueLevel.S4, 250);
            matchFee.Add(LeagueLevel.S5, 500);
       
    }
        void PopulateMatchWinBonus()
        {
            //Match Win bonus
            matchWinBonus = new Dictionary<LeagueLevel, int>();
            matchWinBonus.Add(LeagueLevel.S1, 50);
            matchWinBonus.Add(LeagueLevel.S2, 100);
            matchWinBonus.Add(LeagueLevel.S3, 200);
            matchWinBonus.Add(LeagueLevel.S4, 400);
            matchWinBonus.Add(LeagueLevel.S5, 800);
      
    }

        void PopulateMatchLossBonus()
        {
            //Match Loss Bonus
            matchLossBonus = new Dictionary<LeagueLevel, int>();
            matchLossBonus.Add(LeagueLevel.S1, 25);
            matchLossBonus.Add(LeagueLevel.S2, 50);
            matchLossBonus.Add(LeagueLevel.S3, 100);
            matchLossBonus.Add(LeagueLevel.S4, 200);
            matchLossBonus.Add(LeagueLevel.S5, 400);
        }


        /// <summary>
        /// Returns the stored list itself rather than a copy, so a caller that edits it changes the
        /// reward table for every later lookup at that level.
        /// </summary>
        public List<int> GetSeasonEndReward(LeagueLevel leagueLevel)
        {
            return seasonendReward[leagueLevel];

        }




        /// <summary>
        /// Fees grow from 30 at S1 to 500 at S5 but do not double exactly (60 is followed by 125),
        /// so they can't be derived from the S1 value.
        /// </summary>
        public int GetMatchFee(LeagueLevel leagueLevel)
        {
            return matchFee[leagueLevel];
        }
        public int GetWinBonus(LeagueLevel leagueLevel)
        {
            return matchWinBonus[leagueLevel];
        }

        public int GetLossBonus(LeagueLevel leagueLevel)
        {
            return matchLossBonus[leagueLevel];
        }
    }
}
