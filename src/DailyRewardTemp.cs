/*
 * Serializable holder for the current week of daily login rewards, the date they were last
 * collected and the IsFaceBookDataReady flag. The constructor starts with an empty list and a last
 * collection date of yesterday. PopulateRewardList must be called to fill the list, and it does so
 * with a fresh random week from DailyLoginRewardFactory.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Templated as Data holder for the daily rewards to be used
/// </summary>
[Serializable]
public class DailyRewardTemp {
    [SerializeField]
    private List<DailyLoginReward> rewardsOfSevenDays;

    [SerializeField]
    private DateTime lastCollectionDate;

    [SerializeField]
    private bool isFaceBookDataReady;

    public DailyRewardTemp() {
        rewardsOfSevenDays = new List<DailyLoginReward>();
        LastCollectionDate = DateTime.Today.AddDays(-1);
    }

    /// <summary>
    /// Returns the live list, not a copy, so callers can change its rewards. The reference changes
    /// after each PopulateRewardList.
    /// </summary>
    public List<DailyLoginReward> RewardsOfSevenDays {
        get {
            return rewardsOfSevenDays;
        }
    }

    public void PopulateRewardList() {
        // Replaces the list rather than adding to it, so any earlier rewards and their collected
        // flags are dropped.
        rewardsOfSevenDays = DailyLoginRewardFactory.GetRewardOfNextSevenDays();
    }

    public DateTime LastCollectionDate {
        get {
            return lastCollectionDate;
        }

        set {
            lastCollectionDate = value;
        }
    }

    public bool IsFaceBookDataReady {
        get {
            return isFaceBookDataReady;
        }

        set {
            isFaceBookDataReady = value;
        }
    }
}
