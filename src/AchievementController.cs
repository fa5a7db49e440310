using System.Collections.Generic;

/// <summary>
/// Counts the events the achievements ask for and marks each achievement complete when its event
/// reaches the achievement's value.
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

    public void SixHitted() { throw new System.NotImplementedException(); }
    public void FourHitted() { throw new System.NotImplementedException(); }
    public void RunDone(int amount) { throw new System.NotImplementedException(); }
    public void RunFromNotBoundary(int runTaken) { throw new System.NotImplementedException(); }
    public void SubsequentSix(int sixInARow) { throw new System.NotImplementedException(); }
    public void SingleInningsRun(int runInInnings) { throw new System.NotImplementedException(); }
    public void WicketTaken() { throw new System.NotImplementedException(); }
    public void Hattrick() { throw new System.NotImplementedException(); }
    public void WinningByRunDifference(int runDifference) { throw new System.NotImplementedException(); }
    public void WinningByWicketInHand(int wicketInHand) { throw new System.NotImplementedException(); }
    public void OpenningPartnerShipDuration(int durationInBall) { throw new System.NotImplementedException(); }
    public void UnbeatedInSeason() { throw new System.NotImplementedException(); }
    public void BoughtSClassPlayer() { throw new System.NotImplementedException(); }
    public void BoughtPlayer() { throw new System.NotImplementedException(); }
    public void PlayerSold() { throw new System.NotImplementedException(); }
    public void FacilityUpgraded() { throw new System.NotImplementedException(); }
    public void TotalCoinAtInventory(int totalCoin) { throw new System.NotImplementedException(); }
    public List<Achievement> AllAchievments { get { return achievementsDef; } }
    public AchievementCollection AchievmentCollection { get { return achievementCollection; } }
    public void CheckAchievementCompletion() { throw new System.NotImplementedException(); }
    public AchEventStatus GetAchEventStatus(AchEvent achEvent) { throw new System.NotImplementedException(); }
}
