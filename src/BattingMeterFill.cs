using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The batting meter that fills while the ball comes on through the timing zone, stops at the
/// shot, and shows how the shot was timed.
/// </summary>
public class BattingMeterFill : MonoBehaviour
{
    public static BattingMeterFill battingMeter;

    public Image meterFill;
    public Text feedbackText;

    /// <summary>
    /// Armed until the ball is delivered, filling until the shot, then stopped until the ball is
    /// back in the bowler's hand.
    /// </summary>
    private bool armed = true;
    private bool filling;

    /// <summary>
    /// Whether the batsman hit this ball, and how he timed it.
    /// </summary>
    public bool ShotPlayed { get; private set; }
    public BallTimingState ShotTiming { get; private set; }

    void Awake()
    {
        battingMeter = this;
    }

    void Update()
    {
        Ball ball = RunTimeData.instance.Ball;
        if (!ball.Delivered)
        {
            armed = true;
            filling = false;
            ShotPlayed = false;
            return;
        }
        if (armed)
        {
            armed = false;
            filling = true;
            feedbackText.text = string.Empty;
        }
        if (filling)
        {
            meterFill.fillAmount = RunTimeData.instance.ZoneController.getBallPosPercentile(ball.transform.position);
        }
    }

    public void StopBattingMeter()
    {
        armed = false;
        filling = false;
    }

    /// <summary>
    /// The timing's name, e.g. TOO_EARLY shows "too early".
    /// </summary>
    public void AfterShotFeedBack(BallTimingState timing)
    {
        ShotPlayed = true;
        ShotTiming = timing;
        feedbackText.text = timing.ToString().Replace("_", " ").ToLower();
    }
}
