/// <summary>
/// Sign-in, sign-out and platform UI calls; achievements and leaderboards are addressed by string
/// id.
/// </summary>
public interface IPlayServices
{
    void AuthenticatePlayer();
    void SignOut();
    void ShowAchievementUI();
    void ShowLeaderboardUI();
    void OpenLeaderBoard(string leaderboardId);
    void UnlockAchievement(string achievementId); 
}
