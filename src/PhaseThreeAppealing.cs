/// <summary>
/// Details of an appeal: the wicket type, runs taken, distance from the line, and whether the third
/// umpire decides, whether it is out, and whether it concerns the non-striker.
/// </summary>
public struct PhaseThreeAppealing
{
    public WicketType appealFor;
    public int runTaken;
    public float distanceFromLine;
    public bool isThirdUmpire;
    public bool isOut;
    public bool isNonstriker;
}
