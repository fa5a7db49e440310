// Stand-in for the Google Play Games plugin (GooglePlayGames): a phone with no signed-in games
// account. Sign-in answers failed, so achievements and leaderboards have nobody to show them to and
// an achievement's progress is not reported.
using System;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
        public static bool Activated { get; private set; }

        public static PlayGamesPlatform Activate()
        {
            Activated = true;
            return Instance;
        }

        public bool IsAuthenticated() => false;

        /// <summary>No account signs in: the callback answers false.</summary>
        public void Authenticate(Action<bool> callback) => callback?.Invoke(false);

        public void SignOut() { }

        /// <summary>Shown only to a signed-in player, so nothing is shown.</summary>
        public void ShowAchievementsUI() { }

        public void ShowLeaderboardUI() { }

        public void ShowLeaderboardUI(string leaderboardId) { }

        /// <summary>Progress is reported only for a signed-in player: the callback answers false.</summary>
        public void ReportProgress(string achievementId, double progress, Action<bool> callback) => callback?.Invoke(IsAuthenticated());

        /// <summary>Scores are reported only for a signed-in player: the callback answers false.</summary>
        public void ReportScore(long score, string board, Action<bool> callback) => callback?.Invoke(IsAuthenticated());
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>Play services' status codes, as the plugin's callbacks report them.</summary>
    public enum CommonStatusCodes
    {
        Success = 0,
        SignInRequired = 4,
        NetworkError = 7,
        InternalError = 8,
        Canceled = 16,
    }

    /// <summary>The signed-in player's statistics; there is no signed-in player here.</summary>
    public class PlayerStats { }
}

namespace GooglePlayGames.Native.PInvoke
{
    /// <summary>The native client's platform settings; no native client runs here.</summary>
    public abstract class PlatformConfiguration { }
}
