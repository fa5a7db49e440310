/// <summary>
/// Match sim settings the UI can change, plus a scorecard read.
/// </summary>
public interface IMatchSimUiUser
{
    void SetSimSpeed(float simSpeed);
    void SetLineupMode(bool isAuto);
    void SetAggressionValue(int aggressionValue);
    ScoreCardInfo GetScoreCardInfo();
}
