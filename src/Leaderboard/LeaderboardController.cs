/*
 * Sends the five career figures of a Leaderboard record to Google Play Games leaderboards.
 * OnAddScoreToLeaderBorad hands each figure to its own one-line method, which pairs it with a
 * fixed board id and passes both to ReportScore. ReportScore submits through the platform's shared
 * instance and only logs the result.
 */
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Reports the manager's career figures to the games service's leaderboards, one board for each
/// figure.
/// </summary>
public class LeaderboardController : ILeaderboardController
{
    public void OnAddScoreToLeaderBorad(Leaderboard leaderboard)
    {
        MatchPlayed(leaderboard.matchesPlayed);
        MatchWon(leaderboard.matchesWon);
        RunScored(leaderboard.runsScored);
        WicketsTaken(leaderboard.wicketsTaken);
        CoinsEarned(leaderboard.coinsEarned);
    }

    public void MatchPlayed(int matchesPlayed) { ReportScore(matchesPlayed, GPGSIds.leaderboard_matches_played); }
    public void MatchWon(int matchesWon) { ReportScore(matchesWon, GPGSIds.leaderboard_matches_won); }
    public void RunScored(int totalRun) { ReportScore(totalRun, GPGSIds.leaderboard_runs_scored); }
    public void WicketsTaken(int totalWicket) { ReportScore(totalWicket, GPGSIds.leaderboard_wickets_taken); }
    public void CoinsEarned(int totalCoin) { ReportScore(totalCoin, GPGSIds.leaderboard_coins_earned); }

    private void ReportScore(int score, string leaderboardId)
    {
        // The result arrives in the callback after the service answers, so a failed submission is
        // only logged: it is not retried, and the caller is not told.
        PlayGamesPlatform.Instance.ReportScore(score, leaderboardId, (bool success) =>
        {
            Debug.Log("Leaderboard " + leaderboardId + (success ? " took " : " did not take ") + score);
        });
    }
}
