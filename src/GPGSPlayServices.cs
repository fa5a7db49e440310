/*
 * Wraps the Google Play Games platform behind IPlayServices: construction activates the platform,
 * and each method then passes straight on to PlayGamesPlatform.Instance.
 */
using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Sign-in, achievements and leaderboards through the Google Play Games platform.
/// </summary>
public class GPGSPlayServices : IPlayServices
{
    public GPGSPlayServices()
    {
        PlayGamesPlatform.Activate();
    }

    public void AuthenticatePlayer()
    {
        // The result is only logged; callers get no success or failure back.
        PlayGamesPlatform.Instance.Authenticate((bool success) =>
        {
            Debug.Log("GPGS sign in " + (success ? "succeeded" : "failed"));
        });
    }

    public void SignOut()
    {
        PlayGamesPlatform.Instance.SignOut();
    }

    public void ShowAchievementUI()
    {
        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }

    public void ShowLeaderboardUI()
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI();
    }

    public void OpenLeaderBoard(string leaderboardId)
    {
        PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboardId);
    }

    public void UnlockAchievement(string achievementId)
    {
        // Progress of 100 percent unlocks the achievement; the result passed to the callback is
        // ignored.
        PlayGamesPlatform.Instance.ReportProgress(achievementId, 100.0, (bool success) => { });
    }
}
