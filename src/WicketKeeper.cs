/*
 * Controls the wicket keeper. It is placed at an x offset from the middle stamp, chosen by bowler
 * type, and shuffles sideways on a NavMeshAgent to meet the delivered ball. It grabs the ball
 * through its Fielder component and plays appeal, throw and cheer animations. The same object
 * switches between keeper and fielder animator controllers; the Fielder component is enabled in
 * fielder mode and only briefly during a grab. readyForCatching starts the grab routine for a
 * delivery, and ResetKeeper returns the keeper to the pose recorded in Awake and stops its
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class WicketKeeper : MonoBehaviour
{

    Animator animator;
    bool grabingBall = false;
    Vector3 startPosition;
    Vector3 startPositionForLefty;
    Quaternion startRotation;
    Ball ball;
    Fielder wkAsFielder;

    NavMeshAgent agent;

    Vector3 stampPosition;
    Vector3 grabPosition;
    float distanceAtAppeal;

    bool guardingTheStamp = false;
    bool interactionStarted;
    bool appealingOut = false;
    public bool GuardingTheStamp
    {
        get { return guardingTheStamp; }
    }
    public bool AppealingOut
    {
        get { return appealingOut; }
        set { appealingOut = value; }
    }
    public float DistanceAtAppeal
    { get { return distanceAtAppeal; } }

    static readonly int animReady = Animator.StringToHash("ready");
    static readonly int animApeal = Animator.StringToHash("apeal");
    static readonly int animStamping = Animator.StringToHash("stamping");
    static readonly int animReset = Animator.StringToHash("reset");
    static readonly int animThrow = Animator.StringToHash("throw");
    static readonly int animCheer = Animator.StringToHash("cheer");
    static readonly int animRun = Animator.StringToHash("run");
    static readonly int afterGrab = Animator.StringToHash("afterGrab");
    static readonly int floatAgentVelocity = Animator.StringToHash("agentVelocity");

    public RuntimeAnimatorController fielderController;
    public RuntimeAnimatorController wkController;
    public MinigameTransform minigameTransform;

    public float moveSpeed = 5;
    public float distanceFromWicket = 2.0f;
    private float throwSpeed = 15;

    void Awake()
    {
        animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        startPosition = transform.position;
        startPositionForLefty = startPosition;
        // A copy of the start position mirrored in z, so z 1.5 becomes -1.5.
        startPositionForLefty.z = startPositionForLefty.z * -1;
        startRotation = transform.rotation;
        wkAsFielder = GetComponent<Fielder>();
    }

    void Start()
    {
        stampPosition = RunTimeData.instance.StampController.MiddleStampPosition;
        ball = RunTimeData.instance.Ball;
        ResetKeeper();
    }

    internal void readyForCatching()
    {
        animator.SetTrigger(animReady);
        animator.SetFloat(floatAgentVelocity, 0);
        StartCoroutine(GrabBallRoutine());
    }
    public void ActAsWicketKeeper()
    {
        animator.runtimeAnimatorController = wkController;
        // Reads the Animator again after swapping controllers; it is the same component on this
        // object.
        animator = GetComponent<Animator>();
        wkAsFielder.enabled = false;
    }
    public void ActAsFielder()
    {
        animator.runtimeAnimatorController = fielderController;
        animator = GetComponent<Animator>();
        wkAsFielder.enabled = true;
    }

    public void ApealForWicket()
    {
        AppealingOut = true;
        transform.LookAt(RunTimeData.instance.Umpire.transform);
        animator.SetTrigger(animApeal);
    }

    bool AttemptedRunning()
    {
        return !RunTimeData.instance.Batsman.IsRunning();
    }

    /// <summary>
    /// Finds which batsman is closer to the keeper and returns that batsman's remaining distance to
    /// his run destination.
    /// </summary>
    float getNearestBatsmanDistanceFromWicket()
    {
        if (Utility.GetDistance(transform.position, RunTimeData.instance.Batsman.transform.position) < Utility.GetDistance(transform.position, RunTimeData.instance.NonStriker.transform.position))
        {
            return Utility.GetDistance(RunTimeData.instance.Batsman.GetRunDestination(), RunTimeData.instance.Batsman.transform.position);
        }
        else
        {
            return Utility.GetDistance(RunTimeData.instance.NonStriker.GetRunDestination(), RunTimeData.instance.NonStriker.transform.position);

        }

    }
    void ballCollided()
    {

        ball.isCollidedWithFielder = true;
        ball.StopBall();
        grabingBall = false;
    }

    /// <summary>
    /// Faces the middle stamp, plays the throw and waits before release, then aims at the stamp
    /// shifted by 0 to 1 units in x and z. The launch ground point is the launch point dropped to
    /// the target's height. Utility turns these points and throwSpeed into the ball's velocity, and
    /// the ball is marked to go dead at the target.
    /// </summary>
    IEnumerator ThrowBallToStamp()
    {
        transform.LookAt(RunTimeData.instance.StampController.MiddleStampPosition);
        animator.SetTrigger(animThrow);
        yield return Waitings.WAIT_POINT_SEVEN;
        Vector3 throwDestination = RunTimeData.instance.StampController.MiddleStampPosition;
        throwDestination += new Vector3(Random.Range(0f, 1f), 0, Random.Range(0f, 1f));

        Vector3 launchPosition = ball.transform.position;
        Vector3 launchGroundPosition = launchPosition;
        launchGroundPosition.y = throwDestination.y;
        Vector3 ballForce = Utility.GetBallVelocityToThrow(launchPosition, throwDestination, launchGroundPosition, throwSpeed);
        ball.releasedFromPlayerHand();
        ball.SetVelecity(ballForce);
        ball.SetDeadAtPosition(throwDestination);
    }

    public void ResetKeeper()
    {
        guardingTheStamp = false;
        animator.SetTrigger(animReset);
        grabingBall = false;
        interactionStarted = false;
        appealingOut = false;
        distanceAtAppeal = 0;
        // The destination is only set on an enabled agent; the transform is placed at the start
        // pose either way.
        if (agent.enabled)
        {
            agent.SetDestination(startPosition);
        }
        transform.position = startPosition;
        transform.rotation = startRotation;
        StopAllCoroutines();
    }

    public void Initiate(Minigame.BowlerType bowlerType, bool isLeftHandedBatsman = false)
    {
        agent.enabled = true;
        float distanceFromStamp = 5f;
        if (bowlerType == Minigame.BowlerType.PACER)
        {

            distanceFromStamp = minigameTransform.standingDistancePacer;
        }
        else
        {
            distanceFromStamp = minigameTransform.standingDistanceSpinner;

        }
        // This local hides the startPosition field, so ResetKeeper still returns to the pose from
        // Awake. For example, a middle stamp at x 10 and a pacer distance of 3 put the keeper at x
        // 13, and a left-handed batsman flips the sign of z.
        Vector3 startPosition = transform.position;
        startPosition.x = RunTimeData.instance.StampController.MiddleStampPosition.x + distanceFromStamp;
        if (isLeftHandedBatsman)
        {
            startPosition.z = -startPosition.z;
        }
        agent.SetDestination(startPosition);
        transform.position = startPosition;
        transform.rotation = startRotation;
    }

    /// <summary>
    /// Waits one frame and then until the ball's x is at least 0. After that, each frame moves the
    /// keeper along its own line to the ball's z while it faces negative x. It stops without
    /// grabbing if the stumps break, the ball is hit or dead, or an appeal starts.
    /// </summary>
    IEnumerator GrabBallRoutine()
    {
        yield return null;
        while (ball.transform.position.x < 0)
        {
            yield return Waitings.END_OF_FRAME;
        }
        bool handIkActive = false;
        float previuosDist = 5000;

        while (Utility.GetDistance(ball.transform.position, transform.position) > 0.4f)
        {
            if (RunTimeData.instance.StampController.StampBroken)
            {
                yield break;
            }
            grabPosition = transform.position;
            grabPosition.z = ball.transform.position.z;
            if (!handIkActive && ball.transform.position.x > stampPosition.x)
            {
                handIkActive = true;
            }
            transform.LookAt(transform.position + new Vector3(-1, 0, 0));
            agent.SetDestination(grabPosition);
            animator.SetFloat(floatAgentVelocity, agent.velocity.magnitude);
            if (ball.IsHit)
            {
                yield break;
            }
            if (ball.IsDead)
            {
                yield break;
            }
            if (AppealingOut)
            {
                yield break;
            }
            // The chase ends once the ball is farther away than on the previous frame; the initial
            // 5000 means this never happens on the first frame.
            if (Utility.GetDistance(ball.transform.position, transform.position) > previuosDist)
            {
                break;
            }
            previuosDist = Utility.GetDistance(ball.transform.position, transform.position);

            yield return Waitings.END_OF_FRAME;
        }
        // Reached both when the ball is within 0.4 units and when it has started moving away, so
        // the grab follows in either case unless the stumps are broken.
        if (RunTimeData.instance.StampController.StampBroken)
        {
            yield break;
        }
        ball.StopBall();
        // The Fielder component is enabled just for grabThisBall and turned off again after one
        // frame and the afterGrab trigger.
        wkAsFielder.enabled = true;
        wkAsFielder.grabThisBall(ball);
        ball.IsDead = false;
        yield return Waitings.END_OF_FRAME;
        transform.LookAt(Vector3.zero);
        animator.SetTrigger(afterGrab);
        wkAsFielder.enabled = false;
    }

    public void celebrate()
    {
        animator.SetTrigger(animCheer);
    }
}
