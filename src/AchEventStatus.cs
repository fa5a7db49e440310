/// <summary>
/// How far an achievement's event has counted, as the achievements screen shows it against the
/// achievement's eventValue.
/// </summary>
public class AchEventStatus
{
    public int eventCount;
}
