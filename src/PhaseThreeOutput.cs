/// <summary>
/// Result of a delivery's final phase: runs taken, a wide flag, the wicket type, a non-striker
/// flag, and whether to skip commentary.
/// </summary>
public struct PhaseThreeOutput
{
    public int runTaken;
    public bool isWideBall;
    public WicketType wicketType;
    public bool isNonstriker;
    public bool noCommentary;
}
