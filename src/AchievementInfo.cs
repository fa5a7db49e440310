/*
 * Serializable record of one achievement's id, completion flag and reward-claimed flag.
 */
using System;

[Serializable]
public class AchievementInfo
{
    public int acheivementId;
    public bool isCompleted;
    public bool isRewardTaken;
}
