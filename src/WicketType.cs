/// <summary>
/// Dismissal kinds, with NONE at 0 meaning no wicket, and a team's tournament finish from champion
/// down to none.
/// </summary>
public enum WicketType
{
    NONE,
    BOWLED,
    CAUGHT,
    CAUGHT_BOWLED,
    RUN_OUT,
    LBW
}
public enum TournamentStatus
{
    CHAMPION, FINALIST, SEMIFINALIST, NONE
}
