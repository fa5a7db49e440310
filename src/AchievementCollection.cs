using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saved progress of every achievement: one AchievementInfo for each definition, in the same order.
/// </summary>
[Serializable]
public class AchievementCollection
{
    [SerializeField]
    private List<AchievementInfo> achievementInfos;

    public AchievementCollection()
    {
        achievementInfos = new List<AchievementInfo>();
    }

    public AchievementCollection(List<Achievement> achievementsDef) : this()
    {
        foreach (Achievement achievement in achievementsDef)
        {
            achievementInfos.Add(new AchievementInfo { acheivementId = achievement.id, isCompleted = false, isRewardTaken = false });
        }
    }

    public List<AchievementInfo> AchievementInfos
    {
        get { return achievementInfos; }
    }
}
