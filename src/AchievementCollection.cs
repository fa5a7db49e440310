using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Saved progress of the achievements: one AchievementInfo for each definition, in the same order,
/// and the count of each event they ask for.
/// </summary>
[Serializable]
public class AchievementCollection
{
    [SerializeField]
    private List<AchievementInfo> achievementInfos;
    [SerializeField]
    private List<AchEventStatus> achEventStatuses;

    public AchievementCollection()
    {
        achievementInfos = new List<AchievementInfo>();
        achEventStatuses = new List<AchEventStatus>();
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

    /// <summary>
    /// The count of an event, started at zero the first time it is asked for.
    /// </summary>
    public AchEventStatus GetEventStatus(AchEvent achEvent)
    {
        AchEventStatus status = achEventStatuses.Find(s => s.achEvent == achEvent);
        if (status == null)
        {
            status = new AchEventStatus { achEvent = achEvent, eventCount = 0 };
            achEventStatuses.Add(status);
        }
        return status;
    }
}
