/*
 * Stands in for the achievement controller where no achievement should be counted. Every event
 * method does nothing, and each lookup returns a new empty list, collection or status, so callers
 * get something usable rather than null.
 */
using System.Collections.Generic;

/// <summary>
/// The null achievement controller, for a minigame played without a career loaded: it counts
/// nothing and has no achievements.
/// </summary>
public class MockAchievementController : IAchievementController
{
    /// <summary>
    /// One shared instance is enough, because the class holds no state.
    /// </summary>
    public static readonly IAchievementController MockAchievement = new MockAchievementController();

    public void SixHitted() { }
    public void FourHitted() { }
    public void RunDone(int amount) { }
    public void RunFromNotBoundary(int runTaken) { }
    public void SubsequentSix(int sixInARow) { }
    public void SingleInningsRun(int runInInnings) { }
    public void WicketTaken() { }
    public void Hattrick() { }
    public void WinningByRunDifference(int runDifference) { }
    public void WinningByWicketInHand(int wicketInHand) { }
    public void OpenningPartnerShipDuration(int durationInBall) { }
    public void UnbeatedInSeason() { }
    public void BoughtSClassPlayer() { }
    public void BoughtPlayer() { }
    public void PlayerSold() { }
    public void FacilityUpgraded() { }
    public void TotalCoinAtInventory(int totalCoin) { }
    /// <summary>
    /// A new list is built on each read, so a caller that adds to it changes nothing that the next
    /// caller sees.
    /// </summary>
    public List<Achievement> AllAchievments { get { return new List<Achievement>(); } }
    public AchievementCollection AchievmentCollection { get { return new AchievementCollection(); } }
    public void CheckAchievementCompletion() { }
    public AchEventStatus GetAchEventStatus(AchEvent achEvent) { return new AchEventStatus(); }
}
