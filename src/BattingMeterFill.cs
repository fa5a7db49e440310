using UnityEngine;

/// <summary>
/// The batting meter that fills while the ball comes on, and shows how the shot was timed.
/// </summary>
public class BattingMeterFill : MonoBehaviour
{
    public static BattingMeterFill battingMeter;

    public void StopBattingMeter() { throw new System.NotImplementedException(); }
    public void AfterShotFeedBack(BallTimingState timing) { throw new System.NotImplementedException(); }
}
