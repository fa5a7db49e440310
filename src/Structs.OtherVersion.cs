// Copies from another version of Structs.cs, kept out of the build: the callers use the
// PresentationPhaseInput in PresentationPhaseInput.cs, the ScoreCardInfo in ScoreCardInfo.cs and
// the InningsSegment in ScriptedMatch.cs.

public struct PresentationPhaseInput
{
    public int runsForBall;
    public int wicketsForBall;
    public bool isOut;
    public bool isPlayerBatting;
}

public struct ScoreCardInfo
{
    public string battingTeamShorthand;
    public string bowlingTeamShorthand;
    public int currentTeamId;
    public int totalBallsPlayed; // round ball with 0.5
    public int totalWicketGone;
}

/// <summary>
/// Like FielderLocation, internal keeps it visible only inside this assembly.
/// </summary>
internal struct InningsSegment
{
    public int runs;
    public int balls;
    public int wickets;
}
