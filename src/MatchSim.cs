/// <summary>
/// Match simulator hooks: accepts a BallResult, answers whether play stays at the minigame for a
/// score, and returns a scorecard.
/// </summary>
public interface MatchSim {
    void BattingMinigameCompleted(BallResult ballResult);
    bool willRemainAtMinigame(int ballScore);
    ScoreCardInfo GetScoreCardInfo();
}
