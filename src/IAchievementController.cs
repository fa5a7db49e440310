/*
 * Declares an achievement tracker that receives game events, some carrying an int amount, and
 * exposes the achievement list and collection. CheckAchievementCompletion takes no arguments, and
 * GetAchEventStatus maps one AchEvent to its AchEventStatus.
 */
using System.Collections.Generic;

public interface IAchievementController
{
    void SixHitted();
    void FourHitted();
    void RunDone(int amount);
    void RunFromNotBoundary(int runTaken);
    void SubsequentSix(int sixInARow);
    void SingleInningsRun(int runInInnings);
    void WicketTaken();
    void Hattrick();
    void WinningByRunDifference(int runDifference);
    void WinningByWicketInHand(int wicketInHand);
    void OpenningPartnerShipDuration(int durationInBall);
    void UnbeatedInSeason();
    void BoughtSClassPlayer();
    void BoughtPlayer();
    void PlayerSold();
    void FacilityUpgraded();
    void TotalCoinAtInventory(int totalCoin);
    List<Achievement> AllAchievments { get; }
    AchievementCollection AchievmentCollection { get; }
    void CheckAchievementCompletion();
    AchEventStatus GetAchEventStatus(AchEvent achEvent);
}
