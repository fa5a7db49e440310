/*
 * Picks random season objectives in three categories (performance, management and facility), and
 * GetFTUEObjectives returns a fixed starting set. Each public picker rolls UnityEngine.Random to
 * choose a goal kind with equal chance, and a helper then rolls that goal's target. Integer
 * Random.Range excludes its upper bound, so every switch's default branch is unreachable and only
 * mirrors case 0. Building a training goal reads the player's team at once, so these pickers need
 * GameController's data to be available.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Every method is static; the empty constructor adds nothing to them.
/// </summary>
public class SeasonGoalsFactory
{
    public SeasonGoalsFactory()
    {

    }

    /// <summary>
    /// Range(0, 5) yields 0 to 4, giving each of the five goal kinds a one-in-five chance;
    /// seasonNumber is passed only to the playoff and cup goals.
    /// </summary>
    public static SeasonGoals GetNewPerformanceObjective(int seasonNumber)
    {
        int roll = UnityEngine.Random.Range(0, 5);
        SeasonGoals goal;
        switch(roll)
        {
            case 0:
                goal = GetWinXMatchesGoal();
                break;
            case 1:
                goal = new PlayoffQualify(seasonNumber);
                break;
            case 2:
                goal = new WinTheCup(seasonNumber);
                break;
            case 3:
                goal = GetBeInTheTopGoal();
                break;
            case 4:
                goal = GetImproveWorldRankGoal();
                break;
            default:
                goal = GetWinXMatchesGoal();
                break;
        }
        return goal;
    }

    public static SeasonGoals GetNewManagementObjective()
    {
        // Range(0, 6) covers all six management kinds; rolls 0 and 1 build training goals that
        // snapshot team ratings immediately.
        int roll = UnityEngine.Random.Range(0, 6);
        SeasonGoals goal;
        switch(roll)
        {
            case 0:
                goal = GetBattingTrainingGoal();
                break;
            case 1:
                goal = GetBowlingTrainingGoal();
                break;
            case 2:
                goal = GetIncreaseRatingGoal();
                break;
            case 3:
                goal = GetBuyPlayersGoal();
                break;
            case 4:
                goal = GetBuyPlayerOfClassGoal();
                break;
            case 5:
                goal = GetEarnCoinSellingPlayer();
                break;
            default:
                goal = GetBattingTrainingGoal();
                break;
        }
        return goal;
    }
    public static SeasonGoals GetNewFacilityObjective()
    {
        // Two facility kinds, each picked half the time.
        int roll = UnityEngine.Random.Range(0, 2);
        SeasonGoals goal;
        switch (roll)
        {
            case 0:
                goal = GetFacilityUpgradeGoal();
                break;
            case 1:
                goal=GetFacilityUpgradeByPointsGoal();
                break;
            default:
                goal=GetFacilityUpgradeGoal();
                break;
        }
        return goal;
    }

    static SeasonGoals GetWinXMatchesGoal()
    {
        // Target of 4 to 8 wins, since the upper bound of 9 is excluded.
        int winNumber = UnityEngine.Random.Range(4, 9);
        SeasonGoals goal = new WinXMatches(winNumber);
        return goal;
    }

    static SeasonGoals GetBeInTheTopGoal()
    {
        int roll = UnityEngine.Random.Range(0, 4);
        // Adding one shifts the roll of 0 to 3 to a target of 1 to 4.
        return new BeInTheTop(roll + 1);
    }

    static SeasonGoals GetImproveWorldRankGoal()
    {
        int roll = UnityEngine.Random.Range(0, 5);
        // Target of 1 to 5.
        return new ImproveWorldRanking(roll + 1);
    }

    /// <summary>
    /// Three tiers that raise the gain by three points for each extra player: (3, 1), (6, 2) and
    /// (9, 3). BattingTrainingByX rewards these with 400, 800 and 1200.
    /// </summary>
    static SeasonGoals GetBattingTrainingGoal()
    {
        int roll = UnityEngine.Random.Range(0, 3);
        SeasonGoals goal;
        switch (roll)
        {
            case 0:
                goal = new BattingTrainingByX(3, 1);
                break;
            case 1:
                goal = new BattingTrainingByX(6, 2);
                break;
            case 2:
                goal = new BattingTrainingByX(9, 3);
                break;
            default:
                goal = new BattingTrainingByX(3, 1);
                break;
        }
        return goal;
    }

    /// <summary>
    /// Same tiers as the batting helper, applied to bowling.
    /// </summary>
    static SeasonGoals GetBowlingTrainingGoal()
    {
        int roll = UnityEngine.Random.Range(0, 3);
        SeasonGoals goal;
        switch (roll)
        {
            case 0:
                goal = new BowlingTrainingByX(3, 1);
                break;
            case 1:
                goal = new BowlingTrainingByX(6, 2);
                break;
            case 2:
                goal = new BowlingTrainingByX(9, 3);
                break;
            default:
                goal = new BowlingTrainingByX(3, 1);
                break;
        }
        return goal;
    }

    static SeasonGoals GetIncreaseRatingGoal()
    {
        // Range(1, 4) gives 1 to 3, scaled to a target of 10, 20 or 30.
        int roll = UnityEngine.Random.Range(1, 4)*10;
        return new IncreaseOverallRating(roll);
    }

    static SeasonGoals GetBuyPlayersGoal()
    {
        // Target of buying 1 to 4 players.
        int roll = UnityEngine.Random.Range(1, 5);
        return new BuyPlayers(roll);
    }

    static SeasonGoals GetBuyPlayerOfClassGoal()
    {
        // The grade is rolled first, then a count of 1 to 3 players of that grade.
        CoreData.Grade grade = GetRandomGrade();
        int roll = UnityEngine.Random.Range(1, 4);
        return new BuyPlayersOfClass(roll, grade);
    }

    static SeasonGoals GetEarnCoinSellingPlayer()
    {
        // Three coin targets (100, 500 or 1000), each chosen a third of the time.
        int roll = UnityEngine.Random.Range(0, 3);
        SeasonGoals goal;
        switch (roll)
        {
            case 0:
                goal = new EarnCoinSellingPlayer(100);
                break;
            case 1:
                goal = new EarnCoinSellingPlayer(500);
                break;
            case 2:
                goal = new EarnCoinSellingPlayer(1000);
                break;
            default:
                goal = new EarnCoinSellingPlayer(100);
                break;
        }
        return goal;
    }

    /// <summary>
    /// Float Range includes both ends, so the shares are S 20%, A 30%, B 25% and C 25%, and a roll
    /// of exactly 1.0 lands in C. Example: 0.62 fails the first two tests and returns B.
    /// </summary>
    static CoreData.Grade GetRandomGrade()
    {
        CoreData.Grade grade;
        float roll = UnityEngine.Random.Range(0f, 1f);
        if (roll < 0.2f)
        {
            grade = CoreData.Grade.S;
        }
        else if (roll < 0.5f)
        {
            grade = CoreData.Grade.A;
        }
        else if (roll < 0.75f)
        {
            grade = CoreData.Grade.B;
        }
        else
        {
            grade = CoreData.Grade.C;
        }

        return grade;
    }

    static SeasonGoals GetFacilityUpgradeGoal()
    {
        // Upgrade target of 1, 2 or 3 facilities, each equally likely.
        int roll = UnityEngine.Random.Range(0, 3);
        SeasonGoals goal;
        switch (roll)
        {
            case 0:
                goal = new UpgradeXFacilities(1);
                break;
            case 1:
                goal = new UpgradeXFacilities(2);
                break;
            case 2:
                goal = new UpgradeXFacilities(3);
                break;
            default:
                goal = new UpgradeXFacilities(1);
                break;
        }
        return goal;
    }

    static SeasonGoals GetFacilityUpgradeByPointsGoal()
    {
        // The facility count varies from 1 to 3, while the second argument is 2 in every case.
        int roll = UnityEngine.Random.Range(0, 3);
        SeasonGoals goal;
        switch (roll)
        {
            case 0:
                goal = new UpgradeXFacilitiesYLevel(1,2);
                break;
            case 1:
                goal = new UpgradeXFacilitiesYLevel(2,2);
                break;
            case 2:
                goal = new UpgradeXFacilitiesYLevel(3,2);
                break;
            default:
                goal = new UpgradeXFacilitiesYLevel(1,2);
                break;
        }
        return goal;
    }

    /// <summary>
    /// Returns a new list on each call with three fixed goals in this order: a win goal, batting
    /// training and a facility upgrade. The batting goal snapshots ratings at this moment, so the
    /// team must already exist when this is called.
    /// </summary>
    public static List<SeasonGoals> GetFTUEObjectives()
    {
        List<SeasonGoals> tutorialGoals = new List<SeasonGoals>();
        
        tutorialGoals.Add(new WinXMatches(2));
        tutorialGoals.Add(new BattingTrainingByX(3, 2));
        tutorialGoals.Add(new UpgradeXFacilities(1));
        return tutorialGoals;
    }
}
