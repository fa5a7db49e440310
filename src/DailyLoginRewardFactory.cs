/*
 * Builds a new random week of daily login rewards, one per day in order, with larger coin amounts
 * or Pechanium on later days. GetRewardOfNextSevenDays calls the seven per-day helpers in
 * sequence, so list index 0 is day 1 and index 6 is day 7. Each helper draws a value from
 * UnityEngine.Random and picks between two rewards. Every call returns a fresh list of new reward
 * objects, so callers never share collected flags.
 */
using System.Collections.Generic;
using UnityEngine;

public class DailyLoginRewardFactory {
    /// <summary>
    /// The order of the Add calls fixes the day order. Calling this twice rolls every day again, so
    /// the two weeks can differ.
    /// </summary>
    public static List<DailyLoginReward> GetRewardOfNextSevenDays() {
        List<DailyLoginReward> rewardsOfThisWeek = new List<DailyLoginReward>();

        rewardsOfThisWeek.Add(GetRewardOfDay1());
        rewardsOfThisWeek.Add(GetRewardOfDay2());
        rewardsOfThisWeek.Add(GetRewardOfDay3());
        rewardsOfThisWeek.Add(GetRewardOfDay4());
        rewardsOfThisWeek.Add(GetRewardOfDay5());
        rewardsOfThisWeek.Add(GetRewardOfDay6());
        rewardsOfThisWeek.Add(GetRewardOfDay7());

        return rewardsOfThisWeek;
    }

    private static DailyLoginReward GetRewardOfDay1() {
        DailyLoginReward reward;

        // Integer Random.Range excludes its maximum, so this yields 0 or 1 with equal chance: 100
        // or 150 coins. The default branch repeats case 0.
        switch (Random.Range(0, 2)) {
            case 0:
                reward = new CoinReward(100);
                break;

            case 1:
                reward = new CoinReward(150);
                break;

            default:
                reward = new CoinReward(100);
                break;
        }

        return reward;
    }

    private static DailyLoginReward GetRewardOfDay2() {
        DailyLoginReward reward;

        // Same coin flip as day 1: 200 or 250 coins.
        switch (Random.Range(0, 2)) {
            case 0:
                reward = new CoinReward(200);
                break;

            case 1:
                reward = new CoinReward(250);
                break;

            default:
                reward = new CoinReward(200);
                break;
        }

        return reward;
    }

    private static DailyLoginReward GetRewardOfDay3() {
        DailyLoginReward reward;

        // Same coin flip: 300 or 350 coins.
        switch (Random.Range(0, 2)) {
            case 0:
                reward = new CoinReward(300);
                break;

            case 1:
                reward = new CoinReward(350);
                break;

            default:
                reward = new CoinReward(300);
                break;
        }

        return reward;
    }

    private static DailyLoginReward GetRewardOfDay4() {
        DailyLoginReward reward;

        // From day 4 on, one outcome swaps coins for Pechanium: 500 coins or 1 Pechanium.
        switch (Random.Range(0, 2)) {
            case 0:
                reward = new CoinReward(500);
                break;

            case 1:
                reward = new PechaniumReward(1);
                break;

            default:
                reward = new CoinReward(500);
                break;
        }

        return reward;
    }

    private static DailyLoginReward GetRewardOfDay5() {
        DailyLoginReward reward;

        // Either 700 coins or 1 Pechanium.
        switch (Random.Range(0, 2)) {
            case 0:
                reward = new CoinReward(700);
                break;

            case 1:
                reward = new PechaniumReward(1);
                break;

            default:
                reward = new CoinReward(700);
                break;
        }

        return reward;
    }

    private static DailyLoginReward GetRewardOfDay6() {
        DailyLoginReward reward;

        // Either 1000 coins or 2 Pechanium.
        switch (Random.Range(0, 2)) {
            case 0:
                reward = new CoinReward(1000);
                break;

            case 1:
                reward = new PechaniumReward(2);
                break;

            default:
                reward = new CoinReward(1000);
                break;
        }

        return reward;
    }

    private static DailyLoginReward GetRewardOfDay7() {
        DailyLoginReward reward;

        // Every branch gives 5 Pechanium, so day 7 is fixed whatever the draw. The draw still
        // advances Unity's random state.
        switch (Random.Range(0, 2)) {
            case 0:
                reward = new PechaniumReward(5);
                break;

            case 1:
                reward = new PechaniumReward(5);
                break;

            default:
                reward = new PechaniumReward(5);
                break;
        }

        return reward;
    }
}
