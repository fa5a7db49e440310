/*
 * Drives one fielder's movement and animation through a delivery, from chasing or catching the
 * ball to throwing it at a set of stamps or guarding one, plus walks and celebrations. Each
 * activity is a coroutine that usually ends by starting the next one, for example BallChaseRoutine
 * to NormalFielding to ProcessBallCollisionAfterField to ThrowBallRoutine. Because many of the
 * routines call StopAllCoroutines or start others, only one chain should be live per fielder at a
 * time. The static fields are shared by every fielder. fielderInAction acts as a claim on the
 * ball: a fielder that finds another fielder holding it backs off and waits. The NavMeshAgent
 * moves the body, while the Animator gets its triggers and floats from the same routines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Minigame;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Serialization;

public class Fielder : MonoBehaviour
{
    /// <summary>
    /// The fielder currently committed to catching or fielding the ball; null means the ball is
    /// unclaimed. Set to this when a fielder commits, and cleared when it gives up or misses, so
    /// waiting fielders can resume chasing.
    /// </summary>
    public static Fielder fielderInAction = null;
    /// <summary>
    /// Set when the claiming fielder drops or fumbles the ball. Together with IamTheMan being
    /// false, it tells other fielders in WaitForOtherFielderToField to go after the ball again.
    /// </summary>
    public static bool catchMissed = false;
    /// <summary>
    /// Shortest time-to-target seen so far across all fielders, kept by MoveToNextPosition together
    /// with minChaseFielder, which holds that fielder.
    /// </summary>
    public static float minChaseTime = 0.0f;
    public static Fielder minChaseFielder = null;
    /// <summary>
    /// When true, every catch and fielding roll fails and the catch and field branches in
    /// BallChaseRoutine are skipped. Any fielder's Awake sets it back to false.
    /// </summary>
    public static bool forceMiss = false;

    /// <summary>
    /// Speed handed to Utility.GetBallVelocityToThrow when working out a throw's launch velocity.
    /// </summary>
    private readonly float throwSpeed = 12.0f;
    private IAudioController audioController;

    /// <summary>
    /// The five most recent chase times, newest first, kept separately for a ground ball and for a
    /// ball still in the air.
    /// </summary>
    private List<float> lastChaseTimesGround = new List<float>();
    private List<float> lastChaseTimesCatch = new List<float>();

    /// <summary>
    /// Horizontal distance at which a dropped ball is picked up, and the ball distance at which a
    /// stamp guard starts the stamping move.
    /// </summary>
    private const float IK_REACT_DISTANCE = 1.3f;
    private const float CATCH_REACT_DISTANCE = 2f;
    /// <summary>
    /// Extra reach added to the running distance when GoingForCatch decides whether a diving catch
    /// can still get to the ball.
    /// </summary>
    private const float JUMP_CATCH_DISTANCE = 5.5f;
    /// <summary>
    /// Distance at which a dive meets the ball and at which a stamp guard stops the ball in hand.
    /// </summary>
    private const float BALL_STOP_DISTANCE = 0.5f;

    private Ball ball;

    private Striker batsman;

    private Vector3 batsmanPosition;

    private Animator animator;

    private NavMeshAgent agent;

    private FielderManager fielderManager;
    private Minigame.FieldingConfig fieldConfig;

    public bool IamTheMan = false;
    public bool debug = false;

    /// <summary>
    /// Both flags are set by GoingForCatch through GetSuitableCatchingPosition. goingForCatch means
    /// some predicted catch point is reachable; normalCatchPossible means it can be reached on foot
    /// without a dive.
    /// </summary>
    private bool goingForCatch = false;
    private bool isWicketKeeper = false;
    private bool normalCatchPossible = false;

    /// <summary>
    /// Animator parameter names are hashed once and shared by all instances, so triggers and floats
    /// are set by id.
    /// </summary>
    private static readonly int animVelocity = Animator.StringToHash("velocity");
    private static readonly int animApeal = Animator.StringToHash("apeal");
    private static readonly int animReadyWalk = Animator.StringToHash("readyWalk");
    private static readonly int animReady = Animator.StringToHash("ready");
    private static readonly int animStandStill = Animator.StringToHash("standStill");
    private static readonly int animRandomValue = Animator.StringToHash("randomValue");
    private static readonly int animCelebrateCatch = Animator.StringToHash("celebrateCatch");
    private static readonly int animRunTree = Animator.StringToHash("runTree");
    private static readonly int animStamping = Animator.StringToHash("stamping");
    private static readonly int animIdleType = Animator.StringToHash("idleType");
    private static readonly int animTeamCeleb = Animator.StringToHash("teamCeleb");
    private static readonly int animJump = Animator.StringToHash("jump");
    private static readonly int animThrow = Animator.StringToHash("throw");
    private static readonly int animWalk = Animator.StringToHash("walk");
    private static readonly int animGroundField = Animator.StringToHash("ground_field");
    private static readonly int animAfterGrab = Animator.StringToHash("afterGrab");
    private static readonly int animJumpHopeless = Animator.StringToHash("jumpHopeless");
    private static readonly int animJumpHopelessLeft = Animator.StringToHash("jumpHopelessLeft");
    private static readonly int animJumpHopelessRight = Animator.StringToHash("jumpHopelessRight");
    private static readonly int floatSlipXDiff = Animator.StringToHash("slipXDiff");
    private static readonly int floatSlipPointHeight = Animator.StringToHash("slipPointHeight");
    private static readonly int animSlipCatch = Animator.StringToHash("slipCatch");
    private static readonly int animBeforePlay0 = Animator.StringToHash("beforePlay0");
    private static readonly int animBeforePlay1 = Animator.StringToHash("beforePlay1");
    private static readonly int animBeforePlay2 = Animator.StringToHash("beforePlay2");
    private static readonly int animNotOutB = Animator.StringToHash("notOutB");

    public Transform rightHand;

    /// <summary>
    /// The last predicted ball position accepted as reachable for a catch. It keeps being returned
    /// while goingForCatch stays true.
    /// </summary>
    private Vector3 catchPosition;
    /// <summary>
    /// Angle in degrees, 0 to 360, between world +z and the fielder's assigned position taken as a
    /// vector from the origin. IsWithinRange and IsSlipFielder read it.
    /// </summary>
    private float angleFromBatsman;

    // Debugging
    private GameObject debugObj;

    /// <summary>
    /// Caches components on this object. isWicketKeeper is true only when a WicketKeeper component
    /// sits on the same object.
    /// </summary>
    private void Awake()
    {
        animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();

        isWicketKeeper = GetComponent<WicketKeeper>() != null;

        // forceMiss is static, so each fielder waking up clears it for every fielder.
        forceMiss = false;
        audioController = AudioController.GetAudioController();
    }

    // Use this for initialization
    void Start()
    {
        // batsmanPosition is the batsman's position at Start and is not refreshed. Facing and
        // distance checks later measure against this point.
        batsman = RunTimeData.instance.Batsman;
        ball = RunTimeData.instance.Ball;
        batsmanPosition = batsman.transform.position;
        fielderManager = RunTimeData.instance.FielderManager;
    }

    /// <summary>
    /// Places the fielder on its assigned spot for a new ball and ends whatever routine it was
    /// running.
    /// </summary>
    public void InitiateAtPosition(Vector3 assignedPosition, Minigame.FieldingConfig fieldConfig)
    {
        StopAllCoroutines();

        this.fieldConfig = fieldConfig;
        animator.SetFloat(animVelocity, 0);
        // The spot is flattened to ground level before the teleport.
        assignedPosition.y = 0;
        transform.position = assignedPosition;
        // The fielder faces the batsman's starting position. The agent's destination is set to the
        // spot so the agent does not walk back to an old target.
        transform.LookAt(batsmanPosition);
        agent.SetDestination(assignedPosition);
        // Vector3.Angle returns 0 to 180, so positive-x spots are mirrored to 180 to 360. For
        // example, (-10,0,0) gives 90, while (10,0,0) gives 90 and then becomes 270.
        angleFromBatsman = Vector3.Angle(new Vector3(0, 0, 1), assignedPosition);
        if (assignedPosition.x > 0)
        {
            angleFromBatsman = 360 - angleFromBatsman;
        }

        IamTheMan = false;
        ResetFielder();
    }

    /// <summary>
    /// Clears this fielder's claim and catch flags. fielderInAction and catchMissed are left as
    /// they are.
    /// </summary>
    public void ResetFielder()
    {
        IamTheMan = false;
        goingForCatch = false;
        normalCatchPossible = false;
    }

    public void BeforePlayAnim(int animHash)
    {
        animator.SetTrigger(animHash);
    }

    /// <summary>
    /// Starts a fresh chase, after stopping any routine already running, so two chase loops never
    /// run at once.
    /// </summary>
    public void ActivateFielding()
    {
        StopAllCoroutines();
        StartCoroutine(BallChaseRoutine());
    }

    /// <summary>
    /// Unlike ActivateFielding, this does not stop running coroutines first.
    /// </summary>
    public void ActivateSlipWait()
    {
        StartCoroutine(SlipWaitRoutine());
    }

    /// <summary>
    /// Reads the broken state of the global StampController, which is the one whose middle position
    /// WKGuardRoutine guards.
    /// </summary>
    static bool IsStampBroken()
    {
        return RunTimeData.instance.StampController.StampBroken;
    }

    /// <summary>
    /// A slip fielder waits here until the ball is unclaimed, then turns toward it for half a
    /// second and chases. The routine ends early if the stamp breaks or the ball is dead.
    /// </summary>
    private IEnumerator SlipWaitRoutine()
    {
        // Waits one frame before sampling the ball, so the fielder is not checked in the same
        // frame it was activated.
        yield return 0;
        Vector3 lookAtPos = ball.transform.position;
        while (ball.IsBallFieldAble())
        {
            if (IsStampBroken())
            {
                yield break;
            }

            if (ball.IsDead)
            {
                break;
            }

            // The ball counts as free only when no fielder holds the claim and this one has not
            // claimed it through ActivateSlipFielding.
            if (IamTheMan == false && fielderInAction == null)
            {
                float accum = 0;
                while (accum < 0.5f)
                {
                    accum += Time.deltaTime;
                    lookAtPos = ball.transform.position;
                    lookAtPos.y = 0;
                    transform.LookAt(lookAtPos);
                    yield return Waitings.END_OF_FRAME;
                }

                // A new chase is started and this routine ends, so only one routine drives the
                // fielder.
                StartCoroutine(BallChaseRoutine());
                yield break;
            }

            yield return Waitings.END_OF_FRAME;
        }

        // Once the ball stops being fieldable or is dead, the fielder is left facing where it
        // lies, at ground level.
        lookAtPos = ball.transform.position;
        lookAtPos.y = 0;
        transform.LookAt(lookAtPos);
    }

    /// <summary>
    /// Claims the ball for a slip fielder, predicts where it can be met, and picks a catch, a
    /// hopeless jump, or a plain chase.
    /// </summary>
    public void ActivateSlipFielding()
    {
        IamTheMan = true;
        fielderInAction = this;
        catchMissed = false;

        int totalSamples = ball.sampleDataAir.Count;

        Vector3 optimumPoint = transform.position + new Vector3(0, 2, 0);

        bool catchSuccessful = false;

        optimumPoint = FindOptimumPointForSlipFielding();
        // A catch is rolled only when the meeting point is within 2.2 units (CATCH_REACT_DISTANCE
        // plus 0.2). Farther points always go in as a miss.
        if (Utility.GetDistance(transform.position, optimumPoint) < CATCH_REACT_DISTANCE + 0.2f)
        {
            catchSuccessful = forceMiss == false &&
                              UnityEngine.Random.Range(0f, 1f) > fieldConfig.groundCatchMissRate;
        }

        // The catch window (no higher than 2.2 and within 1 unit in z) is checked before the wider
        // jump window (2.4 and 1.5). A point inside both is treated as a catch attempt.
        if (IsWithinCatchRange(optimumPoint))
        {
            StartCoroutine(SlipCatchRoutine(optimumPoint, catchSuccessful));
        }
        else if (IsWithinJumpHopelessRange(optimumPoint))
        {
            StartCoroutine(SlipJumpHopeless(optimumPoint));
        }
        else
        {
            // With neither window met, the claim is dropped at once so other fielders are free to
            // chase.
            IamTheMan = false;
            fielderInAction = null;
            StartCoroutine(BallChaseRoutine());
        }
    }

    /// <summary>
    /// Returns the nearest predicted ball point, or 2 units above the fielder if there are no
    /// samples. Ground samples are used when the ball lands before reaching the fielder, and air
    /// samples otherwise.
    /// </summary>
    Vector3 FindOptimumPointForSlipFielding()
    {
        Vector3 optimumPoint = transform.position + new Vector3(0, 2, 0);
        // chaseTime holds a distance here. The first value is large enough that the first sample
        // always replaces it.
        float chaseTime = 4000f;
        if (BallWillDropInfrontOfMe())
        {
            int total = ball.sampleData.Count;
            for (int i = 0; i < total; i++)
            {
                float timeToReach = Utility.GetDistance(transform.position, ball.sampleData[i].position);
                // The scan stops at the first sample that is not closer than the previous best. It
                // relies on the samples following the ball's path, so that distance falls and then
                // rises.
                if (timeToReach < chaseTime)
                {
                    chaseTime = timeToReach;
                    optimumPoint = ball.sampleData[i].position;
                }
                else
                {
                    break;
                }
            }

            return optimumPoint;
        }
        else
        {
            float ballMinTimeToReach = Utility.GetDistance(transform.position, ball.transform.position);
            int total = ball.sampleDataAir.Count;
            for (int i = 0; i < total; i++)
            {
                float timeToReach = Utility.GetDistance(transform.position, ball.sampleDataAir[i].position);
                if (timeToReach < chaseTime)
                {
                    chaseTime = timeToReach;
                    optimumPoint = ball.sampleDataAir[i].position;
                }
                else
                {
                    break;
                }
            }

            return optimumPoint;
        }
    }

    private bool BallWillDropInfrontOfMe()
    {
        float ballTimeToReach;
        Vector3 dir = ball.transform.position - ball.GetDroppingPoint();
        ballTimeToReach = dir.magnitude;
        float fielderTimeToReach = (ball.transform.position - transform.position).magnitude;
        return fielderTimeToReach > ballTimeToReach;
    }

    /// <summary>
    /// Accepts a meeting point no higher than 2.2 units and within 1 unit of the fielder along z.
    /// The x offset is judged later in SlipCatchRoutine.
    /// </summary>
    private bool IsWithinCatchRange(Vector3 optimumPoint)
    {
        if (optimumPoint.y > 2.2f)
        {
            return false;
        }

        float zDiff = transform.position.z - optimumPoint.z;
        if (Mathf.Abs(zDiff) > 1)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Looser version of IsWithinCatchRange, with a height limit of 2.4 and a z limit of 1.5. It is
    /// used for a dive that is not expected to catch.
    /// </summary>
    private bool IsWithinJumpHopelessRange(Vector3 optimumPoint)
    {
        if (optimumPoint.y > 2.4f)
        {
            return false;
        }

        float zDiff = transform.position.z - optimumPoint.z;
        if (Mathf.Abs(zDiff) > 1.5f)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Releases the claim right away, plays a dive or stand animation, and then chases after one
    /// wait.
    /// </summary>
    private IEnumerator SlipJumpHopeless(Vector3 optimumPoint)
    {
        IamTheMan = false;
        fielderInAction = null;
        float xDiff = Utility.GetDistance(transform.position, optimumPoint);
        int sign = GetXDiffSign(transform.position, optimumPoint);

        xDiff *= sign;
        // xDiff is the full distance to the point, signed by GetXDiffSign. Below -0.3 the fielder
        // dives right, above 0.3 left, and in between straight.
        if (optimumPoint.y > 3)
        {
            animator.SetTrigger(animStandStill);
        }
        else if (xDiff < -0.3f)
        {
            animator.SetTrigger(animJumpHopelessRight);
        }
        else if (xDiff > 0.3f)
        {
            animator.SetTrigger(animJumpHopelessLeft);
        }
        else
        {
            animator.SetTrigger(animJumpHopeless);
        }

        // The wait lets the dive animation play before the chase routine takes over the agent.
        yield return Waitings.WAIT_ONE;
        StartCoroutine(BallChaseRoutine());
    }

    /// <summary>
    /// Both distances are measured from where the ball was when the catch routine began. The ball
    /// has not reached the point while it is still closer to that start than the point is.
    /// </summary>
    private bool YetToPassOptimumPoint(Vector3 startPoint, Vector3 optimumPoint)
    {
        return Utility.GetDistance(startPoint, optimumPoint) > Utility.GetDistance(startPoint, ball.transform.position);
    }

    /// <summary>
    /// Times a slip catch or dive to the moment the ball passes the predicted point, and then
    /// applies the pre-rolled outcome.
    /// </summary>
    private IEnumerator SlipCatchRoutine(Vector3 optimumPoint, bool success)
    {
        float xDiff = Utility.GetDistance(transform.position, optimumPoint);
        int sign = GetXDiffSign(transform.position, optimumPoint);
        xDiff *= sign;
        bool jumpedToCatch = false;
        // The ball's start position is fixed once so YetToPassOptimumPoint has a stable reference
        // for the whole routine.
        Vector3 startPoint = ball.transform.position;
        // Offsets beyond 0.6 units play a sideways dive that is held until the ball passes.
        // Smaller ones play the slip-catch blend, driven by height and the signed offset.
        if (xDiff < -0.6f)
        {
            jumpedToCatch = true;
            while (YetToPassOptimumPoint(startPoint, optimumPoint))
            {
                if (IsStampBroken())
                {
                    yield break;
                }

                yield return Waitings.END_OF_FRAME;
            }

            animator.SetTrigger(animJumpHopelessRight);
        }
        else if (xDiff > 0.6f)
        {
            jumpedToCatch = true;
            while (YetToPassOptimumPoint(startPoint, optimumPoint))
            {
                if (IsStampBroken())
                {
                    yield break;
                }

                yield return Waitings.END_OF_FRAME;
            }

            animator.SetTrigger(animJumpHopelessLeft);
        }
        else
        {
            // The blend is set before waiting so the animation can reach toward the point. Its x
            // offset is zeroed when the ball arrives.
            animator.SetFloat(floatSlipPointHeight, optimumPoint.y);
            animator.SetFloat(floatSlipXDiff, xDiff);
            animator.SetTrigger(animSlipCatch);

            while (YetToPassOptimumPoint(startPoint, optimumPoint))
            {
                if (IsStampBroken())
                {
                    yield break;
                }

                yield return Waitings.END_OF_FRAME;
            }

            animator.SetFloat(floatSlipPointHeight, optimumPoint.y);
            animator.SetFloat(floatSlipXDiff, 0f);
        }

        if (success)
        {
            // ball.Dropped is read right after StopBall. A ball that had already bounced is not a
            // catch, so it goes to the throw-or-dead path instead of ending the ball.
            bool droppedAfterCatch = false;
            ball.StopBall();
            if (ball.Dropped)
            {
                droppedAfterCatch = true;
            }

            // After a dive the ball is taken into the hand at once. In every success case it is
            // grabbed again after the half-second wait.
            if (jumpedToCatch)
            {
                grabThisBall(ball);
            }

            yield return Waitings.WAIT_POINT_FIVE;

            grabThisBall(ball);

            if (droppedAfterCatch)
            {
                StartCoroutine(WaitForBallDeadOrThrow());
            }
            else
            {
                ball.Dropped = false;
                animator.SetTrigger(animStandStill);
                ball.IsDead = true;
            }
        }
        else
        {
            // On a miss the claim is released and catchMissed set, so waiting fielders resume. The
            // ball loses half its speed and gets an upward knock of 3 before this fielder chases
            // again.
            IamTheMan = false;
            fielderInAction = null;
            catchMissed = true;
            ball.RigidBody.velocity = ball.RigidBody.velocity / 2;
            ball.RigidBody.AddForce(new Vector3(0, 3, 0), ForceMode.Impulse);

            yield return Waitings.WAIT_ONE;
            StartCoroutine(BallChaseRoutine());
        }
    }

    /// <summary>
    /// The sign of the y component of the cross product of the two position vectors, both measured
    /// from the origin. It tells on which side one lies relative to the other, and 0 counts as +1.
    /// </summary>
    int GetXDiffSign(Vector3 dir1, Vector3 dir2)
    {
        return Vector3.Cross(dir1, dir2).y < 0 ? -1 : 1;
    }

    /// <summary>
    /// Handles ranges that wrap past 360. For example, min 330 and max 30 accept 350 and 10 but
    /// reject 180.
    /// </summary>
    public bool IsWithinRange(FieldingRange range)
    {
        if (range.minAngle < range.maxAngle)
        {
            return range.maxAngle >= angleFromBatsman && range.minAngle <= angleFromBatsman;
        }
        else
        {
            return angleFromBatsman >= range.minAngle || angleFromBatsman <= range.maxAngle;
        }
    }

    /// <summary>
    /// Making the rigidbody kinematic stops physics from moving the ball, so it follows the right
    /// hand at zero local offset.
    /// </summary>
    public void grabThisBall(Ball ball)
    {
        ball.RigidBody.isKinematic = true;
        ball.RigidBody.interpolation = RigidbodyInterpolation.None;
        ball.transform.SetParent(rightHand);
        ball.transform.localPosition = new Vector3(0, 0, 0);
    }

    #region Celebration

    /// <summary>
    /// Turns toward the umpire before triggering the appeal animation.
    /// </summary>
    public void ApealForWicket()
    {
        transform.LookAt(RunTimeData.instance.Umpire.transform);
        animator.SetTrigger(animApeal);
    }

    /// <summary>
    /// Fielders more than 10 units from the batsman's start get the walking ready pose, and nearer
    /// ones the standing pose.
    /// </summary>
    public void ReadyFielding()
    {
        StopAllCoroutines();
        float distance = Utility.GetDistance(transform.position, batsmanPosition);
        if (distance > 10)
        {
            animator.SetTrigger(animReadyWalk);
        }
        else
        {
            animator.SetTrigger(animReady);
        }
    }

    public void LookIdlyAtBall()
    {
        animator.SetTrigger(animStandStill);
        StartCoroutine(IdleLookAtBall());
    }

    public void WalkToStartPosition()
    {
        StartCoroutine(WalkToStartRoutine());
    }

    /// <summary>
    /// Walks at speed 3 to the world origin and stands still once the agent has almost stopped.
    /// </summary>
    IEnumerator WalkToStartRoutine()
    {
        animator.SetTrigger(animWalk);
        agent.SetDestination(Vector3.zero);
        agent.speed = 3.0f;
        // The 0.1 second wait gives the agent time to pick up speed. Without it, the velocity
        // check would see zero and end the loop at once.
        yield return Waitings.WAIT_POINT_ONE;
        while (agent.velocity.magnitude > 0.1f)
        {
            yield return Waitings.END_OF_FRAME;
        }

        animator.SetTrigger(animStandStill);
    }

    /// <summary>
    /// The caller supplies the trigger hash for the walk animation. The fielder then walks slowly
    /// to the world origin.
    /// </summary>
    public void OpenningSceneWalk(int walk)
    {
        agent.speed = 1;
        animator.SetTrigger(walk);
        agent.SetDestination(Vector3.zero);
    }

    /// <summary>
    /// Same walk as OpenningSceneWalk, with the animWalk trigger, after a random delay of 0 to 2
    /// seconds.
    /// </summary>
    IEnumerator OpeningSceneWalkRoutin()
    {
        float rand = UnityEngine.Random.Range(0f, 2f);
        yield return new WaitForSeconds(rand);
        agent.speed = 1;
        animator.SetTrigger(animWalk);
        agent.SetDestination(Vector3.zero);
    }

    /// <summary>
    /// The random float lets the animator pick among catch celebrations.
    /// </summary>
    public void CelebrateCatch()
    {
        float random = UnityEngine.Random.Range(0f, 1f);
        animator.SetFloat(animRandomValue, random);

        animator.SetTrigger(animCelebrateCatch);
    }

    public void GoAndCelebrate(Vector3 celebrationPoint)
    {
        // The integer overload of Random.Range excludes its top value, so the stopping distance is
        // 2, 3, 4 or 5 units.
        float distanceFromCenter = 2 + UnityEngine.Random.Range(0, 4);
        StartCoroutine(GoAndCelebrateRoutine(celebrationPoint, distanceFromCenter));
    }

    /// <summary>
    /// When walking is requested the agent speed drops to 2. Otherwise it keeps whatever speed it
    /// last had.
    /// </summary>
    public void GoAppealCelebration(Vector3 celebrationPoint, bool isWalking = false)
    {
        if (isWalking)
        {
            agent.speed = 2;
        }

        float distanceFromCenter = 2 + UnityEngine.Random.Range(0, 4);
        StartCoroutine(GoAppealCelebrationRoutine(celebrationPoint, distanceFromCenter));
    }

    /// <summary>
    /// Stops the agent by making its current position the destination.
    /// </summary>
    public void StopCelebration()
    {
        StartCoroutine(StoppingCelebration());
    }

    IEnumerator StoppingCelebration()
    {
        agent.SetDestination(transform.position);
        yield return Waitings.END_OF_FRAME;
    }

    #endregion

    /// <summary>
    /// A slip fielder is one whose angle lies strictly between 240 and 300 degrees and who stands
    /// within 10 units of the batsman's start. For example, (10,0,-2) gives about 258.7 degrees.
    /// </summary>
    public bool IsSlipFielder()
    {
        if (angleFromBatsman < 300 && angleFromBatsman > 240)
        {
            if (Utility.GetDistance(transform.position, batsmanPosition) < 10)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Close means within 10 units of the batsman's starting position, whatever the angle.
    /// </summary>
    public bool IsCloseFielder()
    {
        if (Utility.GetDistance(transform.position, batsmanPosition) < 10)
        {
            return true;
        }

        return false;
    }

    #region Stamping

    /// <summary>
    /// Runs to a standing point beside the guarded stamp. It hands over to ReadyForStampingRoutine
    /// on arrival, or ends the ball if a throw hits or misses first.
    /// </summary>
    public IEnumerator RunToStampRoutine(StampController guardingStamp)
    {
        animator.SetTrigger(animRunTree);
        var middleStampPos = guardingStamp.MiddleStampPosition;
        // The standing point sits 0.5 units from the middle stamp along z, on the side chosen by
        // the ball's position when the run starts.
        var standingPoint = GetStandingPoint(middleStampPos);
        agent.SetDestination(standingPoint);

        while (ball.IsBallFieldAble())
        {
            yield return Waitings.END_OF_FRAME;

            // The destination is reissued only while the ball is moving, but the run-speed blend
            // is updated every frame.
            if (!ball.IsStopped)
            {
                agent.SetDestination(standingPoint);
                animator.SetFloat(animVelocity, agent.velocity.magnitude);
            }

            animator.SetFloat(animVelocity, agent.velocity.magnitude);

            // Arrival means within 1 unit of the middle stamp. The guard then faces the ball at
            // ground level and waits there.
            if (ReachedTheStampToGuard(middleStampPos))
            {
                var ballPos = ball.transform.position;
                ballPos.y = 0;
                transform.LookAt(ballPos);
                animator.SetFloat(animVelocity, 0f);
                StartCoroutine(ReadyForStampingRoutine(guardingStamp));
                yield break;
            }

            // A stopped ball with a broken stamp means a throw hit before the guard arrived. The
            // ball is ended, and the batsman's distance is recorded only if he is short of his run
            // destination.
            if (ThrowWasAHit(guardingStamp))
            {
                ball.IsDead = true;
                animator.SetFloat(animVelocity, 0f);
                agent.SetDestination(transform.position);
                NearestBatsman nearestBatsman = getNearestBatsmanFromWicket();
                if (nearestBatsman.distanceFromStamp > 0)
                {
                    fielderManager.SetDistanceAtAppeal(nearestBatsman);
                }

                yield break;
            }

            // A throw aimed at this stamp that missed also ends the ball.
            if (fielderManager.BallThrownToStamp(guardingStamp) && fielderManager.BallMissedTheStampAfterThrow())
            {
                ball.IsDead = true;
                agent.SetDestination(transform.position);
                animator.SetFloat(animVelocity, 0f);
                yield break;
            }
        }

        // Reached when the ball stops being fieldable without any exit above, so the guard stops
        // where it stands.
        agent.SetDestination(transform.position);
        animator.SetFloat(animVelocity, 0f);
    }

    /// <summary>
    /// Takes a throw at the stamp: the ball is slowed, then caught or let through, and the stamp is
    /// broken if the nearest batsman is short.
    /// </summary>
    IEnumerator StampingRoutine(StampController guardingStamp)
    {
        // Slowing the ball to 3 units per second keeps it from passing the guard between frames.
        ReduceBallSpeed();
        float previousDest = 5000f;
        bool directHit = false;
        // The loop stops on a direct hit, or when the ball starts moving away, since a rising
        // distance means it passed. It returns early if the ball is already dead.
        while (Utility.GetDistance(ball.transform.position, transform.position) > BALL_STOP_DISTANCE)
        {
            if (ThrowWasAHit(guardingStamp))
            {
                directHit = true;
                break;
            }

            if (ball.IsDead)
            {
                yield break;
            }

            if (Utility.GetDistance(ball.transform.position, transform.position) > previousDest)
            {
                break;
            }

            previousDest = Utility.GetDistance(ball.transform.position, transform.position);

            yield return Waitings.END_OF_FRAME;
        }

        // After a direct hit the ball is left where it lies. Otherwise it is stopped and placed in
        // the hand.
        if (!directHit)
        {
            ball.StopBall();
            grabThisBall(ball);
            ball.transform.localPosition = Vector3.zero;
        }

        NearestBatsman nearestBatsman = getNearestBatsmanFromWicket();
        // A distance above 0 means the nearest batsman has not reached his run destination. The
        // stamp is broken and the distance re-read 0.1 seconds later so the appeal records it.
        if (nearestBatsman.distanceFromStamp > 0)
        {
            transform.LookAt(guardingStamp.MiddleStampPosition);
            animator.SetTrigger(animStamping);
            yield return Waitings.WAIT_POINT_ONE;
            nearestBatsman = getNearestBatsmanFromWicket();
            fielderManager.SetDistanceAtAppeal(nearestBatsman);

            // The stamp breaks only after the stamping animation has had 0.1 seconds to play.
            guardingStamp.BreakStamp();
        }
        else
        {
            animator.SetTrigger(animAfterGrab);
        }

        // The ball is ended in every case that reaches here, stamp broken or not.
        ball.IsDead = true;
    }

    /// <summary>
    /// Waits at the stamp facing the ball until the ball comes within reach, is thrown elsewhere,
    /// hits, or misses.
    /// </summary>
    IEnumerator ReadyForStampingRoutine(StampController guardingStamp)
    {
        // Marking the stamp guarded makes later throws aim at a random offset around it instead of
        // the exact middle.
        guardingStamp.Guarded = true;
        animator.SetTrigger(animReady);

        while (ball.IsBallFieldAble())
        {
            yield return Waitings.END_OF_FRAME;

            // A throw reported as going to the other stamp ends the guard's wait in a still pose.
            if (ThrownToOtherEnd(guardingStamp))
            {
                animator.SetTrigger(animStandStill);
                yield break;
            }

            // The ball within 1.3 units starts the stamping move. It is checked before the hit and
            // miss tests in the same frame.
            if (Utility.GetDistance(ball.transform.position, transform.position) < IK_REACT_DISTANCE)
            {
                StartCoroutine(StampingRoutine(guardingStamp));
                yield break;
            }

            if (!ball.IsStopped)
            {
                var lookAtPos = ball.transform.position;
                lookAtPos.y = 0;
                transform.LookAt(lookAtPos);
            }

            // A hit while waiting ends the ball. The appeal distance is recorded only when the
            // nearest batsman is short of his run destination.
            if (ThrowWasAHit(guardingStamp))
            {
                ball.IsDead = true;
                var nearestBatsman = getNearestBatsmanFromWicket();
                if (nearestBatsman.distanceFromStamp > 0)
                {
                    fielderManager.SetDistanceAtAppeal(nearestBatsman);
                }

                yield break;
            }

            // Unlike RunToStampRoutine, a reported miss ends the ball here without checking which
            // stamp the throw targeted.
            if (fielderManager.BallMissedTheStampAfterThrow())
            {
                ball.IsDead = true;
                agent.SetDestination(transform.position);
                animator.SetFloat(animVelocity, 0f);
                yield break;
            }
        }
    }

    #endregion

    #region Celebration        

    /// <summary>
    /// Runs at speed 8 toward the celebration point until within the chosen distance, then plays a
    /// random team celebration.
    /// </summary>
    IEnumerator GoAndCelebrateRoutine(Vector3 celebrationCenter, float distanceFromCenter)
    {
        agent.speed = 8;
        agent.SetDestination(celebrationCenter);
        animator.SetTrigger(animRunTree);
        // One frame passes so the agent has taken the new destination before its distance is read.
        yield return Waitings.END_OF_FRAME;
        while (Vector3.Distance(agent.destination, transform.position) > distanceFromCenter)
        {
            animator.SetFloat(animVelocity, agent.velocity.magnitude);
            yield return Waitings.END_OF_FRAME;
        }

        agent.SetDestination(transform.position);
        animator.SetFloat(animVelocity, 0f);
        float rand = UnityEngine.Random.Range(0f, 1f);
        animator.SetFloat(animRandomValue, rand);
        // The integer overload gives 0 to 10, stored as a float to select the idle celebration.
        animator.SetFloat(animIdleType, UnityEngine.Random.Range(0, 11));
        animator.SetTrigger(animTeamCeleb);
        yield return 0;
    }

    /// <summary>
    /// Same approach as GoAndCelebrateRoutine at the agent's current speed, stopping without any
    /// celebration trigger.
    /// </summary>
    IEnumerator GoAppealCelebrationRoutine(Vector3 celebrationCenter, float distanceFromCenter)
    {
        agent.SetDestination(celebrationCenter);
        animator.SetTrigger(animRunTree);
        yield return Waitings.END_OF_FRAME;
        while (Vector3.Distance(agent.destination, transform.position) > distanceFromCenter)
        {
            animator.SetFloat(animVelocity, agent.velocity.magnitude);
            yield return Waitings.END_OF_FRAME;
        }

        agent.SetDestination(transform.position);
        animator.SetFloat(animVelocity, 0f);
        yield return 0;
    }

    #endregion

    /// <summary>
    /// Keeps the fielder turned toward the ball every frame while it stays fieldable.
    /// </summary>
    IEnumerator IdleLookAtBall()
    {
        while (ball.IsBallFieldAble())
        {
            transform.LookAt(ball.transform);
            yield return Waitings.END_OF_FRAME;
        }
    }

    /// <summary>
    /// The main chase loop. Each frame it moves toward the best target and then tests, in priority
    /// order, for a jump catch, a waited normal catch, a standing catch, a boundary dive and a
    /// ground pickup, handing off to the first that applies.
    /// </summary>
    IEnumerator BallChaseRoutine()
    {
        animator.SetTrigger(animRunTree);
        // Running speed comes from the fielding config, so InitiateAtPosition must have set
        // fieldConfig first.
        agent.speed = fieldConfig.runningSpeed;
        goingForCatch = false;
        normalCatchPossible = false;
        agent.updatePosition = true;
        agent.updateRotation = true;
        // Flags are reset and one frame passes before the loop, so the first MoveToNextPosition
        // recomputes the catch flags from scratch.
        yield return Waitings.END_OF_FRAME;
        while (ball.IsBallFieldAble())
        {
            yield return Waitings.END_OF_FRAME;

            // This must run before the tests below because it refreshes goingForCatch and
            // normalCatchPossible, and it may set this fielder as the claimant.
            MoveToNextPosition();

            // When the ball cannot be chased any more, the fielder stops in place and the routine
            // ends.
            if (!ball.IsBallChaseAble())
            {
                agent.SetDestination(transform.position);
                animator.SetFloat(animVelocity, 0f);
                yield break;
            }

            // Another fielder holding the claim sends this one to keep its distance and wait for a
            // possible miss.
            if (SomeoneIsFielding())
            {
                StartCoroutine(WaitForOtherFielderToField());
                yield break;
            }

            // A dive catch is taken only when a catch is reachable but not on foot, and the ball's
            // low predicted point is under 0.35 seconds away.
            if (forceMiss == false && goingForCatch && !normalCatchPossible && WillCatchDiving())
            {
                IamTheMan = true;
                fielderInAction = this;
                StartCoroutine(JumpCatch());
                yield break;
            }

            // A reachable on-foot catch claims the ball and keeps moving into place until the ball
            // is close enough for StandingCatch.
            if (WillAbleToTakeNormalCatch())
            {
                if (SomeoneIsFielding())
                {
                    StartCoroutine(WaitForOtherFielderToField());
                }
                else
                {
                    IamTheMan = true;
                    fielderInAction = this;
                    StartCoroutine(WaitingForStandingCatch());
                }

                yield break;
            }

            // The ball still in the air and within 2 units triggers a standing catch straight
            // away.
            if (forceMiss == false && WillCatch())
            {
                if (SomeoneIsFielding())
                {
                    StartCoroutine(WaitForOtherFielderToField());
                }
                else
                {
                    IamTheMan = true;
                    fielderInAction = this;
                    StartCoroutine(StandingCatch());
                }

                yield break;
            }

            // A near-boundary ball this fielder cannot run down triggers a dive stop.
            if (forceMiss == false && WillFieldDiving())
            {
                if (SomeoneIsFielding())
                {
                    StartCoroutine(WaitForOtherFielderToField());
                }
                else
                {
                    IamTheMan = true;
                    fielderInAction = this;
                    StartCoroutine(DiveFielding());
                }

                yield break;
            }

            // A dropped ball within 1.3 units horizontally is picked up. This branch claims the
            // ball without first checking for another claimant.
            if (forceMiss == false && WillField())
            {
                IamTheMan = true;
                fielderInAction = this;
                StartCoroutine(NormalFielding());
                yield break;
            }
        }
    }

    /// <summary>
    /// Keeps tracking the catch point until the ball is within catch distance. If the ball lands
    /// first, the claim is dropped and a fresh chase starts.
    /// </summary>
    IEnumerator WaitingForStandingCatch()
    {
        while (ball.IsBallFieldAble())
        {
            if (ball.Dropped)
            {
                goingForCatch = false;
                normalCatchPossible = false;
                IamTheMan = false;
                fielderInAction = null;
                StartCoroutine(BallChaseRoutine());
                yield break;
            }

            MoveToNextPosition();
            if (forceMiss == false && WillCatch())
            {
                StartCoroutine(StandingCatch());
                yield break;
            }

            yield return Waitings.END_OF_FRAME;
        }
    }

    /// <summary>
    /// True only when a catch point was found reachable and reachable without a dive.
    /// </summary>
    bool WillAbleToTakeNormalCatch()
    {
        return goingForCatch && normalCatchPossible;
    }

    /// <summary>
    /// Holds this fielder a few units from the claimant until the ball is free or the claimant
    /// misses, then rejoins the chase or stops.
    /// </summary>
    IEnumerator WaitForOtherFielderToField()
    {
        // The integer overload gives 2, 3 or 4 units of spacing from the claimant.
        float randomDistance = UnityEngine.Random.Range(2, 5);
        goingForCatch = false;
        normalCatchPossible = false;
        // While the ball is not free but still chaseable, fielderInAction is non-null, so
        // MoveToSafeDistance can read its transform.
        while (!BallIsFreeToBeFielded() && ball.IsBallChaseAble())
        {
            MoveToSafeDistance(randomDistance);
            if (FielderMissFielded())
            {
                break;
            }

            yield return Waitings.END_OF_FRAME;
        }

        // After a reported miss there is a 0.2 second pause before chasing. Any other exit, such
        // as the ball going dead or the claim being released without a miss, leaves the fielder
        // standing.
        if (FielderMissFielded() && ball.IsBallFieldAble())
        {
            yield return Waitings.WAIT_POINT_TWO;
            StartCoroutine(BallChaseRoutine());
        }
        else
        {
            agent.SetDestination(transform.position);
            animator.SetFloat(animVelocity, 0f);
        }
    }

    /// <summary>
    /// Keeper routine: moves 1 unit along +x from the middle stamp and switches to running at that
    /// stamp once the batsman runs or a throw comes to this end.
    /// </summary>
    public IEnumerator WKGuardRoutine()
    {
        Vector3 normalGuardPosition = RunTimeData.instance.StampController.MiddleStampPosition +
                                      Vector3.right * 1f;
        agent.SetDestination(normalGuardPosition);
        animator.SetTrigger(animRunTree);
        animator.SetFloat(animVelocity, agent.velocity.magnitude);
        while (ball.IsBallFieldAble())
        {
            yield return Waitings.END_OF_FRAME;
            animator.SetFloat(animVelocity, agent.velocity.magnitude);
            if (batsman.IsRunning() || fielderManager.IsBallThrownToKeeperEnd())
            {
                StartCoroutine(RunToStampRoutine(RunTimeData.instance.StampController));
                yield break;
            }
        }

        agent.SetDestination(transform.position);
        animator.SetFloat(animVelocity, 0f);
    }

    /// <summary>
    /// Diving catch: runs fast past the ball's dropping point and applies the rolled outcome just
    /// before the ball would land.
    /// </summary>
    IEnumerator JumpCatch()
    {
        animator.SetTrigger(animJump);
        bool success = forceMiss == false &&
                       UnityEngine.Random.Range(0f, 1f) > fieldConfig.jumpCatchMissRate;
        Vector3 destination = ball.GetDroppingPoint();
        agent.speed = 13.75f;
        // The target overshoots the dropping point by 2 units along the approach, so the agent is
        // still moving at full speed when the ball arrives.
        agent.SetDestination(destination + (destination - transform.position).normalized * 2);
        // The outcome is applied 0.05 seconds before the predicted air time runs out.
        yield return new WaitForSeconds(ball.GetAirTime() - 0.05f);
        if (success)
        {
            ball.DisableTrailRenderer();
            grabThisBall(ball);
            // The catch is held for a second before the ball is stopped and declared dead.
            yield return Waitings.WAIT_ONE;
            ProcessBallCollisionAfterCatch();
        }
        else
        {
            StartCoroutine(ProcessCatchMiss());
        }
    }

    /// <summary>
    /// On-foot catch: plays the catch blend at the ball's height, stands still and waits for the
    /// ball to arrive before applying the rolled outcome.
    /// </summary>
    IEnumerator StandingCatch()
    {
        animator.SetFloat(floatSlipXDiff, 0);
        animator.SetFloat(floatSlipPointHeight, ball.transform.position.y);
        animator.SetTrigger(animSlipCatch);
        transform.LookAt(ball.transform.position);
        agent.SetDestination(transform.position);
        bool success = forceMiss == false &&
                       UnityEngine.Random.Range(0f, 1f) > fieldConfig.groundCatchMissRate;
        // A miss waits until the ball is closer (0.1 units) than a catch does (0.2 units) before
        // the drop plays out.
        float minDist = success == false ? 0.1f : 0.2f;
        yield return Waitings.END_OF_FRAME;
        float previousDist = GetBallLinearDistance();
        Debug.LogError("decision made.");
        while (GetBallLinearDistance() > minDist)
        {
            animator.SetFloat(floatSlipPointHeight, ball.transform.position.y);
            // The wait also ends if the horizontal distance grows, meaning the ball has passed
            // without coming within minDist.
            if (GetBallLinearDistance() > previousDist)
            {
                break;
            }

            previousDist = GetBallLinearDistance();
            yield return Waitings.END_OF_FRAME;
        }

        if (success)
        {
            ball.StopBall();
            Vector3 lookAtPos = ball.transform.position;
            lookAtPos.y = 0;
            transform.LookAt(lookAtPos);
            grabThisBall(ball);

            yield return Waitings.WAIT_POINT_FIVE;
            ProcessBallCollisionAfterCatch();
        }
        else
        {
            // On a miss the not-out animation plays while the ball is knocked loose.
            animator.SetTrigger(animNotOutB);
            StartCoroutine(ProcessCatchMiss());
        }
    }

    /// <summary>
    /// Horizontal distance between ball and fielder, found by moving the ball's point to the
    /// fielder's height.
    /// </summary>
    float GetBallLinearDistance()
    {
        Vector3 ballPos = ball.transform.position;
        ballPos.y = transform.position.y;
        return Utility.GetDistance(ballPos, transform.position);
    }

    /// <summary>
    /// Knocks a dropped catch loose, releases the claim so others chase, refreshes the ball's
    /// predictions, and chases again after two seconds.
    /// </summary>
    IEnumerator ProcessCatchMiss()
    {
        audioController.PlayDropCatchCommentary();
        ball.releasedFromPlayerHand();
        yield return Waitings.END_OF_FRAME;
        // The random velocity spreads the fumble by up to 3 units per second sideways and between
        // -2 and 1 vertically.
        Vector3 randForce = Vector3.zero;
        randForce.x = UnityEngine.Random.Range(-3f, 3f);
        randForce.z = UnityEngine.Random.Range(-3f, 3f);
        randForce.y = UnityEngine.Random.Range(-2f, 1f);
        ball.SetVelecity(randForce);
        // The flags are set only after the ball has been released and given its velocity, so
        // fielders resuming through FielderMissFielded chase a ball that is already loose.
        catchMissed = true;
        IamTheMan = false;
        fielderInAction = null;
        goingForCatch = false;
        // Position tracking restarts, and next frame the predictions are rebuilt, because the old
        // flight data no longer matches the new velocity.
        ball.StartUpdatePositionInfo();
        yield return Waitings.END_OF_FRAME;
        ball.DecidePositionsDifferentHeight(false);
        // The two second delay lets other fielders reach the ball first. This fielder then chases
        // at speed 8.
        yield return Waitings.WAIT_TWO;
        agent.speed = 8;
        StartCoroutine(BallChaseRoutine());
    }

    /// <summary>
    /// Boundary dive: runs at speed 10 toward the ball until within 0.5 units or the ball crosses
    /// the boundary.
    /// </summary>
    IEnumerator DiveFielding()
    {
        animator.SetTrigger(animJump);
        agent.speed = 10;
        bool success = forceMiss == false &&
                       UnityEngine.Random.Range(0f, 1f) > fieldConfig.diveMissRate;        
        while (true)
        {
            float distance = Utility.GetDistance(transform.position, ball.transform.position);
            if (distance < BALL_STOP_DISTANCE)
            {
                if (success)
                {                    
                    // A successful dive sends the ball back the way it came at 3 units per second.
                    Vector3 force = ball.GetCurrentVelocity().normalized * (-3f);
                    ball.SetVelecity(force);
                }
                // Made or missed, the claim is released and catchMissed is set so any fielder may
                // pick it up.
                IamTheMan = false;
                fielderInAction = null;
                catchMissed = true;

                break;
            }
                        
            // A ball over the boundary ends the dive without a meet, so the claim stays with this
            // fielder.
            if (ball.IsCrossedBoundary())
            {
                break;
            }
            
            yield return Waitings.END_OF_FRAME;
        }

        // After a successful stop the fielder waits, looks at the ball, and chases again at speed
        // 5. A failed dive leaves the fielder where it fell.
        if (success)
        {
            yield return Waitings.WAIT_POINT_FIVE;
            transform.LookAt(ball.transform);
            yield return Waitings.WAIT_ONE;
            agent.speed = 5;
            StartCoroutine(BallChaseRoutine());
        }
    }

    /// <summary>
    /// Ground pickup: slows the ball, plays the pickup and grabs it partway through the animation,
    /// then throws or waits.
    /// </summary>
    IEnumerator NormalFielding()
    {
        ReduceBallSpeed();
        animator.SetTrigger(animGroundField);
        yield return Waitings.WAIT_POINT_TWO;
        // The ball is taken into the hand once the current state on base layer 0 passes 43 percent
        // of its length, after a 0.2 second wait for the transition.
        while (animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.43f)
        {
            yield return Waitings.END_OF_FRAME;
        }

        grabThisBall(ball);
        yield return Waitings.WAIT_POINT_TWO;
        ProcessBallCollisionAfterField();
    }

    /// <summary>
    /// Throws at the nearer stamp, aiming at a random point around it if it is guarded, and tells
    /// the fielder manager where the throw went.
    /// </summary>
    IEnumerator ThrowBallRoutine()
    {
        StampController nearestStamp = GetNearestStamp();
        Vector3 throwDest = GetThrowDestination(nearestStamp.MiddleStampPosition, nearestStamp.Guarded);
        transform.LookAt(throwDest);
        animator.SetTrigger(animThrow);
        // The half-second wait lets the throw animation reach its release point while the ball is
        // still carried by the hand.
        yield return Waitings.WAIT_POINT_FIVE;
        Vector3 launchPosition = ball.transform.position;
        Vector3 launchGroundPosition = launchPosition;
        launchGroundPosition.y = throwDest.y;
        Vector3 ballForce =
            Utility.GetBallVelocityToThrow(launchPosition, throwDest, launchGroundPosition, throwSpeed);
        ball.releasedFromPlayerHand();
        ball.RigidBody.interpolation = RigidbodyInterpolation.Interpolate;
        yield return Waitings.END_OF_FRAME;
        // The ball is put back at the hand position captured before release, then given the launch
        // velocity for that exact start point.
        ball.transform.position = launchPosition;
        ball.SetVelecity(ballForce);
        ball.EnableTrailRenderer();
        yield return Waitings.END_OF_FRAME;
        // The fielder manager is told only after the velocity is set, and its stamp and miss
        // checks are used by the guard routines.
        fielderManager.BallThrownToPosition(nearestStamp, ballForce);
    }

    /// <summary>
    /// The ball counts as too fast once its speed exceeds 22 units per second.
    /// </summary>
    private bool BallIsTooFastToField()
    {
        return ball.GetCurrentVelocity().magnitude > 22;
    }

    /// <summary>
    /// True when the fielder manager reports the ball was not thrown at this stamp.
    /// </summary>
    private bool ThrownToOtherEnd(StampController guardingStamp)
    {
        if (fielderManager.BallThrownToStamp(guardingStamp) == false)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A hit means the ball has stopped and the guarded stamp is broken.
    /// </summary>
    private bool ThrowWasAHit(StampController guardingStamp)
    {
        return ball.IsStopped && guardingStamp.StampBroken;
    }

    private bool ReachedTheStampToGuard(Vector3 stampPos)
    {
        return Utility.GetDistance(transform.position, stampPos) < 1f;
    }

    /// <summary>
    /// The ball is free when nobody holds the claim and it can still be chased.
    /// </summary>
    private bool BallIsFreeToBeFielded()
    {
        return fielderInAction == null && ball.IsBallChaseAble();
    }

    /// <summary>
    /// Requires ball.Dropped and a horizontal distance under 1.3 units. The ball's height is
    /// ignored.
    /// </summary>
    private bool WillField()
    {
        return ball.Dropped && GetGroundDistance(ball.transform.position, transform.position) < IK_REACT_DISTANCE;
    }

    /// <summary>
    /// Distance with both heights flattened to zero.
    /// </summary>
    float GetGroundDistance(Vector3 pos1, Vector3 pos2)
    {
        pos1.y = 0;
        pos2.y = 0;
        return Utility.GetDistance(pos1, pos2);
    }

    /// <summary>
    /// A dive stop is used only for a ball about to reach the boundary.
    /// </summary>
    private bool WillFieldDiving()
    {
        if (BallAboutToCrossBoundary())
        {
            return true;
        }

        return false;
    }

    private bool BallAboutToCrossBoundary()
    {
        // Only short sample lists, 1 to 29 entries, are checked. The last sample is taken as where
        // the ball leaves play.
        if (ball.sampleData.Count > 0 && ball.sampleData.Count < 30)
        {
            float reachTime =
                GetFielderTimeToReachPoint(ball.sampleData[ball.sampleData.Count - 1].position);
            float ballReachingTime = ball.sampleData[ball.sampleData.Count - 1].time;
            float actualDistance = Utility.GetDistance(transform.position,
                ball.sampleData[ball.sampleData.Count - 1].position);
            // Dives when that point is within 6 units but the ball gets there first. For example,
            // a point 5 units away at speed 7 takes the fielder 0.71 seconds, so a ball time of
            // 0.5 seconds means dive.
            if (actualDistance < 6 && ballReachingTime < reachTime)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// A ball still in the air within 2 units in full 3D distance.
    /// </summary>
    private bool WillCatch()
    {
        return
            ball.Dropped == false &&
            Utility.GetDistance(ball.transform.position, transform.position) < CATCH_REACT_DISTANCE;
    }

    /// <summary>
    /// Only an airborne ball qualifies, when its low predicted point is under 0.35 seconds away.
    /// </summary>
    private bool WillCatchDiving()
    {
        if (ball.Dropped)
        {
            return false;
        }

        return ball.futurePosLow.timeToReach < 0.35f;
    }

    /// <summary>
    /// True only when a different fielder holds the claim. The fielder's own claim does not count.
    /// </summary>
    private bool SomeoneIsFielding()
    {
        return fielderInAction != null && fielderInAction != this;
    }

    /// <summary>
    /// Chasing ends once the ball has crossed the boundary.
    /// </summary>
    private bool WillStopChasing()
    {
        return ball.IsCrossedBoundary();
    }

    /// <summary>
    /// This fielder is not the claimant and the last claimant missed.
    /// </summary>
    private bool FielderMissFielded()
    {
        return IamTheMan == false && catchMissed;
    }

    /// <summary>
    /// Decides whether a predicted catch point can be reached before the ball, on foot or by a
    /// dive, and sets normalCatchPossible to match. A false result leaves the flag unchanged.
    /// </summary>
    private bool GoingForCatch(Vector3 ballDropPoint, float airTime)
    {
        float distance = Vector3.Distance(transform.position, ballDropPoint);
        // The on-foot time is the larger of the time to cover the distance from rest at full
        // acceleration and the time at full speed. For example, 8 units with acceleration 8 and
        // speed 7 gives 1.414 and 1.143, so 1.414 seconds.
        float timeToReachDist = Mathf.Sqrt(2 * distance / agent.acceleration);
        float timeToReachPoint = Vector3.Distance(transform.position, ballDropPoint) / agent.speed;
        float minimumTime = Mathf.Max(timeToReachDist, timeToReachPoint);
        if (minimumTime <= airTime)
        {
            normalCatchPossible = true;
            return true;
        }

        // Balls arriving in under half a second are too soon for a dive.
        if (airTime < 0.5f)
        {
            return false;
        }

        // A dive allows 0.4 seconds to start, then runs for the rest of the air time and adds 5.5
        // units of reach. In the example, an air time of 1.0 gives 4.2 + 5.5 = 9.7 units, more
        // than 8, so a dive catch is possible.
        float diveDelay = 0.4f;
        float fielderRemainingAirTime = (airTime - diveDelay) * agent.speed;
        float distanceCanCover = fielderRemainingAirTime + JUMP_CATCH_DISTANCE;

        if (distanceCanCover > distance)
        {
            normalCatchPossible = false;
            return true;
        }

        return false;
    }

    /// <summary>
    /// Records the time to the target in the ground or catch history, depending on whether the ball
    /// has dropped.
    /// </summary>
    void UpdateMinChaseTime(Vector3 moveTarget)
    {
        float timeTakenToChase = GetFielderTimeToReachPoint(moveTarget);
        if (ball.Dropped)
        {
            UpdateGroudFieldingMinChaseTime(timeTakenToChase);
        }
        else
        {
            UpdateCatchingMinChaseTime(timeTakenToChase);
        }
    }

    /// <summary>
    /// Newest entry first. Once there are six, the oldest at index 5 is removed, keeping five.
    /// </summary>
    private void UpdateCatchingMinChaseTime(float chaseTime)
    {
        lastChaseTimesCatch.Insert(0, chaseTime);
        if (lastChaseTimesCatch.Count > 5)
        {
            lastChaseTimesCatch.RemoveAt(5);
        }
    }

    private void UpdateGroudFieldingMinChaseTime(float chaseTime)
    {
        lastChaseTimesGround.Insert(0, chaseTime);
        if (lastChaseTimesGround.Count > 5)
        {
            lastChaseTimesGround.RemoveAt(5);
        }
    }

    /// <summary>
    /// The offset is 0.5 units along z, toward -z when the ball has positive z and toward +z
    /// otherwise. For example, a stamp at z=10 with the ball at z=30 gives z=9.5.
    /// </summary>
    private Vector3 GetStandingPoint(Vector3 stampPosition)
    {
        if (ball.transform.position.z > 0)
        {
            return stampPosition + new Vector3(0, 0, -0.5f);
        }

        return stampPosition + new Vector3(0, 0, 0.5f);
    }

    /// <summary>
    /// Picks the closer of the two stamp controllers by straight distance. A tie goes to
    /// BowlerStampController.
    /// </summary>
    private StampController GetNearestStamp()
    {
        float distFromBowlerStamp =
            Utility.GetDistance(transform.position, RunTimeData.instance.StampController.MiddleStampPosition);
        float distFromNonBowlerStamp = Utility.GetDistance(transform.position,
            RunTimeData.instance.BowlerStampController.MiddleStampPosition);

        if (distFromBowlerStamp < distFromNonBowlerStamp)
        {
            return RunTimeData.instance.StampController;
        }

        return RunTimeData.instance.BowlerStampController;
    }

    /// <summary>
    /// Picks whichever of striker and non-striker is closer to this fielder (a tie picks the
    /// non-striker) and measures how far that batsman still is from his run destination.
    /// </summary>
    private NearestBatsman getNearestBatsmanFromWicket()
    {
        NearestBatsman nearestBatsman = new NearestBatsman();
        if (Utility.GetDistance(transform.position, RunTimeData.instance.Batsman.transform.position) <
            Utility.GetDistance(transform.position, RunTimeData.instance.NonStriker.transform.position))
        {
            nearestBatsman.distanceFromStamp = Utility.GetDistance(RunTimeData.instance.Batsman.GetRunDestination(),
                RunTimeData.instance.Batsman.transform.position);
            nearestBatsman.isNonstriker = false;
        }
        else
        {
            nearestBatsman.distanceFromStamp = Utility.GetDistance(RunTimeData.instance.NonStriker.GetRunDestination(),
                RunTimeData.instance.NonStriker.transform.position);
            nearestBatsman.isNonstriker = true;
        }

        return nearestBatsman;
    }

    /// <summary>
    /// Keeps the ball's direction but sets its speed to value, 3 by default. A ball at rest stays
    /// at rest, since normalizing a zero vector gives zero.
    /// </summary>
    private void ReduceBallSpeed(float value = 3)
    {
        Vector3 dir = ball.GetCurrentVelocity().normalized;
        dir *= value;
        ball.SetVelecity(dir);
    }

    /// <summary>
    /// Ends a pickup: stops the ball in hand, stops the agent and faces the origin, then throws or
    /// waits.
    /// </summary>
    private void ProcessBallCollisionAfterField()
    {
        ball.StopBall();
        agent.SetDestination(transform.position);
        ball.transform.localPosition = Vector3.zero;
        transform.LookAt(Vector3.zero);
        // Fielders more than 20 units from the origin throw at once. Nearer ones throw only if the
        // batsman starts running.
        if (transform.position.magnitude > 20)
        {
            StartCoroutine(ThrowBallRoutine());
        }
        else
        {
            StartCoroutine(WaitForBallDeadOrThrow());
        }
    }

    /// <summary>
    /// Gives the batsman two seconds to start running, which triggers a throw. If he does not run,
    /// the ball is ended.
    /// </summary>
    IEnumerator WaitForBallDeadOrThrow()
    {
        float accum = 0;
        while (accum < 2f)
        {
            yield return Waitings.END_OF_FRAME;
            accum += Time.deltaTime;
            if (batsman.IsRunning())
            {
                StartCoroutine(ThrowBallRoutine());
                yield break;
            }
        }

        ball.IsDead = true;
    }

    /// <summary>
    /// Ends a catch: the ball is stopped in hand, the fielder stops and faces the origin, and the
    /// ball is dead.
    /// </summary>
    private void ProcessBallCollisionAfterCatch()
    {
        ball.StopBall();
        agent.SetDestination(transform.position);
        ball.transform.localPosition = Vector3.zero;
        transform.LookAt(Vector3.zero);
        ball.IsDead = true;
    }

    /// <summary>
    /// An unguarded stamp gets the exact middle position. A guarded one gets a random offset of
    /// ±0.5 in x and z and 0 to 0.7 in height.
    /// </summary>
    private Vector3 GetThrowDestination(Vector3 middleStampPos, bool guarded)
    {
        Vector3 diffPos = new Vector3(
            UnityEngine.Random.Range(-0.5f, 0.5f),
            UnityEngine.Random.Range(0, 0.7f),
            UnityEngine.Random.Range(-0.5f, 0.5f));
        return middleStampPos + (!guarded ? Vector3.zero : diffPos);
    }

    /// <summary>
    /// One chase step: aims at the best target, updates the shared fastest-chaser record, may claim
    /// the ball, and turns the fielder.
    /// </summary>
    void MoveToNextPosition()
    {
        Vector3 moveTarget = GetTargetForNextFrame();
        float minTimeToChase = GetFielderTimeToReachPoint(moveTarget);
        // A faster time takes over the shared record. The current holder always refreshes it, even
        // when its own time has grown.
        if (minTimeToChase < minChaseTime)
        {
            minChaseTime = minTimeToChase;
            minChaseFielder = this;
        }

        if (minChaseFielder == this)
        {
            minChaseTime = minTimeToChase;
        }

        agent.SetDestination(moveTarget);
        animator.SetFloat(animVelocity, agent.velocity.magnitude);

        // A fielder able to catch on foot claims the ball once its target is under 0.1 seconds
        // away, unless another fielder already holds the claim.
        if (SomeoneIsFielding() == false && normalCatchPossible && minTimeToChase < 0.1f)
        {
            IamTheMan = true;
            fielderInAction = this;
        }

        // Far from its destination the fielder faces where it is running. Within 0.3 units it
        // faces the ball, at its own height in both cases.
        Vector3 lookAtPos = Utility.GetDistance(transform.position, agent.destination) > 0.3f
            ? moveTarget
            : ball.transform.position;
        lookAtPos.y = transform.position.y;
        transform.LookAt(lookAtPos);
    }

    /// <summary>
    /// Keeps randomDistance from the claimant on the line from the claimant through this fielder.
    /// It needs fielderInAction to be non-null.
    /// </summary>
    void MoveToSafeDistance(float randomDistance)
    {
        Vector3 moveAwayDir =
            (transform.position - fielderInAction.transform.position).normalized * randomDistance;
        agent.SetDestination(fielderInAction.transform.position + moveAwayDir);
        animator.SetFloat(animVelocity, agent.velocity.magnitude);
        Vector3 lookAtPos = agent.destination;
        // Once nearly stopped, the fielder turns to watch the ball instead of its destination.
        if (agent.velocity.magnitude < 0.02f)
        {
            lookAtPos = ball.transform.position;
        }

        lookAtPos.y = transform.position.y;
        transform.LookAt(lookAtPos);
    }

    /// <summary>
    /// A dropped ball is run down at the point the ball class computes for this fielder's speed. An
    /// airborne ball goes through the catch-point search.
    /// </summary>
    Vector3 GetTargetForNextFrame()
    {
        if (ball.Dropped)
        {
            return ball.OptimumTargetPoint(transform.position, agent.speed);
        }
        else // Catching
        {
            return GetSuitableCatchingPosition();
        }
    }

    /// <summary>
    /// Straight distance over agent speed, ignoring acceleration. For example, 14 units at speed 7
    /// gives 2 seconds.
    /// </summary>
    float GetFielderTimeToReachPoint(Vector3 position)
    {
        return Utility.GetDistance(transform.position, position) / agent.speed;
    }

    /// <summary>
    /// Tries the mid, high and low predicted points in that order and takes the first GoingForCatch
    /// accepts. goingForCatch is not cleared here, so an earlier accepted point keeps being
    /// returned.
    /// </summary>
    Vector3 GetSuitableCatchingPosition()
    {
        if (ball.futurePosMid != null && GoingForCatch(ball.futurePosMid.position, ball.futurePosMid.timeToReach))
        {
            goingForCatch = true;
            catchPosition = ball.futurePosMid.position;
        }
        else if (ball.futurePosHigh != null && GoingForCatch(ball.futurePosHigh.position, ball.futurePosHigh.timeToReach))
        {
            goingForCatch = true;
            catchPosition = ball.futurePosHigh.position;
        }
        else if (ball.futurePosLow != null && GoingForCatch(ball.futurePosLow.position, ball.futurePosLow.timeToReach))
        {
            goingForCatch = true;
            catchPosition = ball.futurePosLow.position;
        }

        // With no catch point accepted at any time, the fielder runs to the ball's computed target
        // point instead.
        if (goingForCatch)
        {
            return catchPosition;
        }

        return ball.OptimumTargetPoint(transform.position, agent.speed);
    }
}
