using System;

/// <summary>
/// How far an achievement's event has counted, as the achievements screen shows it against the
/// achievement's eventValue.
/// </summary>
[Serializable]
public class AchEventStatus
{
    public AchEvent achEvent;
    public int eventCount;
}
