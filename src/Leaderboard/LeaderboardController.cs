/// <summary>
/// Reports the manager's career figures to the games service's leaderboards.
/// </summary>
public class LeaderboardController : ILeaderboardController
{
    public void OnAddScoreToLeaderBorad(Leaderboard leaderboard) { throw new System.NotImplementedException(); }
    public void MatchPlayed(int matchesPlayed) { throw new System.NotImplementedException(); }
    public void MatchWon(int matchesWon) { throw new System.NotImplementedException(); }
    public void RunScored(int totalRun) { throw new System.NotImplementedException(); }
    public void WicketsTaken(int totalWicket) { throw new System.NotImplementedException(); }
    public void CoinsEarned(int totalCoin) { throw new System.NotImplementedException(); }
}
