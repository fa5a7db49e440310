using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts the events the achievements ask for. CheckAchievementCompletion, called when a match
/// ends, marks each achievement complete whose event has reached the achievement's value and
/// unlocks it on the games service.
/// </summary>
public class AchievementController : IAchievementController
{
    private List<Achievement> achievementsDef;
    private AchievementCollection achievementCollection;

    public AchievementController(List<Achievement> achievementsDef, AchievementCollection achievementCollection)
    {
        this.achievementsDef = achievementsDef;
        this.achievementCollection = achievementCollection;
    }

    public void SixHitted() { Count(AchEvent.SIX, 1); }
    public void FourHitted() { Count(AchEvent.FOUR, 1); }
    public void RunDone(int amount) { Count(AchEvent.RUN, amount); }
    public void RunFromNotBoundary(int runTaken) { Count(AchEvent.NON_BOUNDARY_RUN, runTaken); }
    public void SubsequentSix(int sixInARow) { Best(AchEvent.SIX_IN_A_ROW, sixInARow); }
    public void SingleInningsRun(int runInInnings) { Best(AchEvent.RUN_IN_SINGLE_INNINGS, runInInnings); }
    public void WicketTaken() { Count(AchEvent.WICKET, 1); }
    public void Hattrick() { Count(AchEvent.HATTRICK, 1); }
    public void WinningByRunDifference(int runDifference) { Best(AchEvent.WINNING_RUN_DIFFERENCE, runDifference); }
    public void WinningByWicketInHand(int wicketInHand) { Best(AchEvent.WIN_BY_WICKET, wicketInHand); }
    public void OpenningPartnerShipDuration(int durationInBall) { Best(AchEvent.FIRST_PARTNERSHIP_DURATION, durationInBall); }
    public void UnbeatedInSeason() { Count(AchEvent.UNBEATEN_IN_SEASON, 1); }
    public void BoughtSClassPlayer() { Count(AchEvent.S_CLASS, 1); }
    public void BoughtPlayer() { Count(AchEvent.BOUGHT_PLAYER, 1); }
    public void PlayerSold() { Count(AchEvent.SOLD_PLAYER, 1); }
    public void FacilityUpgraded() { Count(AchEvent.FACILITY_UPGRADE, 1); }
    public void TotalCoinAtInventory(int totalCoin) { Best(AchEvent.TOTAL_COIN, totalCoin); }

    public List<Achievement> AllAchievments { get { return achievementsDef; } }
    public AchievementCollection AchievmentCollection { get { return achievementCollection; } }

    /// <summary>
    /// Definitions and saved infos pair up by index, as the achievements screen reads them.
    /// </summary>
    public void CheckAchievementCompletion()
    {
        List<AchievementInfo> infos = achievementCollection.AchievementInfos;
        for (int i = 0; i < achievementsDef.Count && i < infos.Count; i++)
        {
            Achievement achievement = achievementsDef[i];
            if (!infos[i].isCompleted && GetAchEventStatus(achievement.achEvent).eventCount >= achievement.eventValue)
            {
                infos[i].isCompleted = true;
                Debug.Log("Achievement completed: " + achievement.name);
                GPGSProvider.GetPlayServices().UnlockAchievement(achievement.gpgsId);
            }
        }
    }

    public AchEventStatus GetAchEventStatus(AchEvent achEvent)
    {
        return achievementCollection.GetEventStatus(achEvent);
    }

    /// <summary>
    /// Events that add up over the career: sixes, runs, wickets, players bought.
    /// </summary>
    private void Count(AchEvent achEvent, int amount)
    {
        GetAchEventStatus(achEvent).eventCount += amount;
    }

    /// <summary>
    /// Events that keep the best single value: the longest run of sixes, the biggest win.
    /// </summary>
    private void Best(AchEvent achEvent, int value)
    {
        AchEventStatus status = GetAchEventStatus(achEvent);
        if (value > status.eventCount)
        {
            status.eventCount = value;
        }
    }
}
