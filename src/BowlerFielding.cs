/// <summary>
/// A field set by the player for a bowler: the plan (a BowlerFieldingPlan, else a normal field) and
/// the setup's index within it.
/// </summary>
public class BowlerFielding
{
    public int type;
    public int index;
}

/// <summary>
/// The kinds of field a bowler can set; a type past these is a normal field.
/// </summary>
public enum BowlerFieldingPlan
{
    Aggressive,
    Defensive
}
