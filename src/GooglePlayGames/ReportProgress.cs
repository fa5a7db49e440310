using System;

namespace GooglePlayGames
{
    /// <summary>
    /// This should serve as a delegate
    /// to any function that serves as an accumulator for achievements.
    /// </summary>
    internal delegate void ReportProgress(
        string id,
        double progress,
        System.Action<bool> callback);
}
