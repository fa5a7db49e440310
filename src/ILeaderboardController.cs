/// <summary>
/// Pushes a whole Leaderboard, or any one of its five totals, each matching a Leaderboard field.
/// </summary>
public interface ILeaderboardController
{
    void OnAddScoreToLeaderBorad(Leaderboard leaderboard);
    void MatchPlayed(int matchesPlayed);
    void MatchWon(int matchesWon);
    void RunScored(int totalRun);
    void WicketsTaken(int totalWicket);
    void CoinsEarned(int totalCoin);
}
