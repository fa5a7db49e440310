using System.Collections;
using UnityEngine;

/// <summary>
/// The shot decision phase between the delivery and the shot. The gamer taps towards where he
/// wants the ball to go, or swipes that way; the ball's place in the timing zone at the touch is
/// the shot's timing, and the farther the tap or the longer the swipe, the harder the shot. A ball
/// not touched before it leaves the zone is left alone. When the gamer bowls, the AI batsman's
/// timing comes from his contact and how easy the ball was to read, and he aims at the gap.
/// </summary>
public class PhaseTwoController : MonoBehaviour
{
    public AIBatsmanTiming aiBatsmanTiming;
    public UserBowlingConfig userBowlingConfig;

    /// <summary>
    /// Touches that move less than this, in pixels, are taps.
    /// </summary>
    public float minSwipeLength = 50f;

    /// <summary>
    /// The chance the AI batsman lofts his shot.
    /// </summary>
    public float aiSlogChance = 0.3f;

    private BattingMinigame invoker;
    private Phase2Config phaseConfig;
    private Phase2Config defaultPhase2Config;
    private ShotDecisionPhaseInput input;
    private Ball ball;
    private Striker batsman;
    private bool interactionActive;
    private bool touching;
    private Vector3 touchStart;
    private BallTimingState timingAtTouch;

    void Awake()
    {
        invoker = transform.parent.GetComponent<BattingMinigame>();
        // By default taps play shots and nothing forces a boundary.
        defaultPhase2Config = new Phase2Config();
        defaultPhase2Config.clickEnabled = true;
        defaultPhase2Config.forceBoundary = false;
        phaseConfig = defaultPhase2Config;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Holds for the ball being played; the default comes back when it ends.
    /// </summary>
    public void SetPhaseConfig(Phase2Config config)
    {
        phaseConfig = config;
    }

    public void StartInteraction(ShotDecisionPhaseInput input)
    {
        this.input = input;
        ball = RunTimeData.instance.Ball;
        batsman = RunTimeData.instance.Batsman;
        touching = false;
        interactionActive = true;
        if (input.isAI)
        {
            StartCoroutine(AIShotRoutine());
        }
    }

    void Update()
    {
        if (!interactionActive || input.isAI)
        {
            return;
        }
        BallTimingState timing = ball.getCurrentTimingState();
        if (phaseConfig.clickEnabled && Input.GetMouseButtonDown(0))
        {
            touching = true;
            touchStart = Input.mousePosition;
            timingAtTouch = timing;
        }
        // A touch still held when the ball leaves the zone plays its shot with the swipe so far.
        if (touching && (Input.GetMouseButtonUp(0) || timing == BallTimingState.MISS))
        {
            PlayerShot(Input.mousePosition);
        }
        else if (timing == BallTimingState.MISS)
        {
            Minigame.ShotData leave = new Minigame.ShotData();
            leave.isLeave = true;
            leave.timingState = BallTimingState.MISS;
            NotifyInvoker(leave);
        }
    }

    /// <summary>
    /// A tap aims from the batsman to the touch, a swipe along itself. Screen up is straight down
    /// the ground (90), screen right the off side of a right-hander (0).
    /// </summary>
    private void PlayerShot(Vector3 touchEnd)
    {
        Vector3 swipe = touchEnd - touchStart;
        Vector3 direction = swipe.magnitude >= minSwipeLength
            ? swipe
            : touchStart - RunTimeData.instance.cameraAnimManager.GetPitchCamera().WorldToScreenPoint(batsman.transform.position);

        Minigame.ShotData shot = new Minigame.ShotData();
        shot.shotAngle = AngleOf(direction.x, direction.y);
        shot.powerMeter = Mathf.Clamp01(new Vector2(direction.x, direction.y).magnitude / (Screen.height * 0.5f));
        shot.isSlog = MinigameUIController.uiController.IsLoftActive();
        shot.timingState = timingAtTouch;
        if (phaseConfig.forceBoundary)
        {
            shot.isSlog = true;
            shot.powerMeter = 1f;
            shot.timingState = BallTimingState.PERFECT;
        }
        NotifyInvoker(shot);
    }

    IEnumerator AIShotRoutine()
    {
        Minigame.ShotData shot = new Minigame.ShotData();
        shot.timingState = aiBatsmanTiming.GetTimingState(input.striker.contact, GetBowlerPrediction());
        Vector2 gap = RunTimeData.instance.FielderManager.GetGapRegion();
        shot.shotAngle = AngleOf(gap.y, -gap.x);
        shot.isSlog = Random.Range(0f, 1f) < aiSlogChance;
        shot.powerMeter = Random.Range(0.5f, 1f);
        // The shot is played when the ball reaches the zone of its timing.
        while (ball.getCurrentTimingState() < shot.timingState)
        {
            yield return Waitings.END_OF_FRAME;
        }
        NotifyInvoker(shot);
    }

    /// <summary>
    /// How easy the delivery is to read, 0 to 1: a no-ball is read at once, else the slower the
    /// ball for this bowler, the easier.
    /// </summary>
    public float GetBowlerPrediction()
    {
        if (input.isNoBall)
        {
            return 1f;
        }
        UserBallRating rating = userBowlingConfig.GetBallRating(input.bowler);
        if (rating.maxSpeed <= rating.minSpeed)
        {
            return 0f;
        }
        return 1f - Mathf.Clamp01((input.ballData.ballSpeed - rating.minSpeed) / (rating.maxSpeed - rating.minSpeed));
    }

    /// <summary>
    /// The shot angle of a direction given along the off side and straight down the ground.
    /// </summary>
    private static float AngleOf(float offSide, float straight)
    {
        float angle = Mathf.Atan2(straight, offSide) * Mathf.Rad2Deg;
        return angle < 0f ? angle + 360f : angle;
    }

    private void NotifyInvoker(Minigame.ShotData shot)
    {
        interactionActive = false;
        touching = false;
        phaseConfig = defaultPhase2Config;
        ShotDecisionPhaseOutput output = new ShotDecisionPhaseOutput();
        output.shotData = shot;
        invoker.ShotDecisionDone(output);
    }
}
