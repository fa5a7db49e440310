/*
 * Drives a batsman's Animator triggers and NavMeshAgent for running between the two ends, walking,
 * diving and resetting. runStartPosition and runDestination mark the ends; Awake sets them, and
 * SetRTWNonstriker or SetOTWNonstriker replace them. StartTakingRuns sends the agent to whichever
 * end is farther. Update then polls the remaining distance every frame to place the bat, dive or
 * finish the run. ResetAnim disables the agent, and EnableRunning is the call that turns it back
 * on for runs.
 */
using UnityEngine;
using UnityEngine.AI;

public class NewBatsman : MonoBehaviour
{
    /// <summary>
    /// Trigger names are hashed once, so each SetTrigger call uses the stored int.
    /// </summary>
    protected static readonly int animNonStriking = Animator.StringToHash("nonStriking");
    protected static readonly int animRun = Animator.StringToHash("run");
    protected static readonly int animWalkProud = Animator.StringToHash("walkProud");
    protected static readonly int animAfterOutOne = Animator.StringToHash("afterOut1");
    protected static readonly int animAfterOutTwo = Animator.StringToHash("afterOut2");
    protected static readonly int animSuperShotLeg = Animator.StringToHash("superShotLeg");
    protected static readonly int animSuperShotOff = Animator.StringToHash("superShotOff");
    protected static readonly int animSuperShotStraight = Animator.StringToHash("superShotStraight");
    protected static readonly int animSuperShotMatrix = Animator.StringToHash("superShotMatrix");
    protected static readonly int animWalkSad = Animator.StringToHash("walkSad");
    protected static readonly int animCelebrate = Animator.StringToHash("celebrate");
    protected static readonly int animReset = Animator.StringToHash("reset");
    protected static readonly int animIdleAfterMiss = Animator.StringToHash("idleAfterMiss");
    protected static readonly int animRunPlacingBat = Animator.StringToHash("runPlacingBat");
    protected static readonly int animDive = Animator.StringToHash("dive");

    protected Animator animator;
    protected NavMeshAgent agent;
    /// <summary>
    /// currentRunSource is the end the current run left from; CancelCurrentRun and HalfPitchCovered
    /// read it.
    /// </summary>
    protected Vector3 runDestination, currentRunSource = new Vector3(), runStartPosition, startPosition;
    protected Quaternion startRotation;

    [HideInInspector]
    protected bool runningBetweenWicket, willJumpAtEnd, walking, batPlacedForRunEnd;

    bool waitingToGoNonstriker = true, diveTaken;

    public MinigameTransform minigameTransform;

    public bool isStriker;

    protected int runCount;

    /// <summary>
    /// startPosition comes from minigameTransform, but startRotation keeps the scene rotation.
    /// ResetAnim returns to both.
    /// </summary>
    void Awake()
    {
        animator = GetComponent<Animator>();
        agent = GetComponent<NavMeshAgent>();
        startPosition = minigameTransform.nonStrikerStart;
        startRotation = transform.rotation;
        runStartPosition = minigameTransform.nonStrikerStart;
        runDestination = minigameTransform.nonStrikerEnd;
        animator.SetTrigger(animNonStriking);
    }

    /// <summary>
    /// Unlike Awake, also snaps the transform to the new start point and rotation.
    /// </summary>
    public void SetRTWNonstriker()
    {
        startPosition = minigameTransform.nonStrikerStartRTW;
        startRotation = minigameTransform.nonStrikerRoatationRTW;
        runStartPosition = minigameTransform.nonStrikerStartRTW;
        runDestination = minigameTransform.nonStrikerEndRTW;
        transform.position = runStartPosition;
        transform.rotation = startRotation;
    }

    public void SetOTWNonstriker()
    {
        startPosition = minigameTransform.nonStrikerStart;
        startRotation = minigameTransform.nonStrikerRoatation;
        runStartPosition = minigameTransform.nonStrikerStart;
        runDestination = minigameTransform.nonStrikerEnd;
        transform.position = runStartPosition;
        transform.rotation = startRotation;
    }



    public bool IsRunning()
    {
        return runningBetweenWicket;
    }

    public void EnableRunning(float runningSpeed)
    {
        agent.enabled = true;
        animator.speed = 1;
        agent.speed = runningSpeed;
    }

    public void JumpAtEnd()
    {
        willJumpAtEnd = true;
    }

    public void DontJumpAtEnd()
    {
        willJumpAtEnd = false;
    }

    public void StartTakingRuns(int runCount)
    {
        this.runCount = runCount;

        StartRunningBetweenWicket();

    }

    public Vector3 GetRunDestination()
    {
        return agent.destination;
    }

    public void ResetAnim()
    {
        animator.SetTrigger(animNonStriking);
        agent.enabled = false;
        transform.position = startPosition;
        transform.rotation = startRotation;
    }

    /// <summary>
    /// Re-enables the agent if needed, then walks 50 units along +z at speed 2.
    /// </summary>
    public void walkToPavillion()
    {
        animator.speed = 1;
        animator.SetTrigger(animWalkSad);
        if (!agent.enabled)
            agent.enabled = true;
        agent.speed = 2;
        agent.SetDestination(transform.position + new Vector3(0, 0, 50));
    }

    /// <summary>
    /// Heads for the farther end: standing nearer runDestination gives an even run back to
    /// runStartPosition, otherwise an odd run to runDestination. The flags are cleared so Update
    /// treats this as a fresh approach.
    /// </summary>
    void StartRunningBetweenWicket()
    {
        animator.SetTrigger(animRun);
        if (IsCloserToOppositeEnd())
        {
            StartEvenRun();
        }
        else
        {
            StartOddRun();
        }

        runningBetweenWicket = true;
        batPlacedForRunEnd = false;
        diveTaken = false;
        waitingToGoNonstriker = true;
    }

    bool IsCloserToOppositeEnd()
    {
        // A tie counts as not closer, which starts an odd run.
        return Utility.GetDistance(transform.position, runDestination) < Utility.GetDistance(transform.position, runStartPosition);
    }

    void StartEvenRun()
    {
        agent.SetDestination(runStartPosition);
        currentRunSource = runDestination;
        transform.LookAt(runStartPosition);
    }

    void StartOddRun()
    {
        agent.SetDestination(runDestination);
        currentRunSource = runStartPosition;
        transform.LookAt(runDestination);
    }

    // Update is called once per frame
    void Update()
    {
        // Radii against agent.destination are 0.1 to stop a walk or finish a run, 3 to place the
        // bat, and 5 to dive.
        if (walking && Utility.GetDistance(agent.destination, transform.position) < 0.1f)
        {
            walking = false;
            Debug.LogError("at walking");
            animator.SetTrigger(animNonStriking);
        }
        if (runningBetweenWicket)
        {
            // The dive fires once inside 5 units and clears willJumpAtEnd. Later frames then take
            // the else branch, which finishes at 0.1 with no trigger because diveTaken is set.
            if (willJumpAtEnd)
            {
                if (Utility.GetDistance(agent.destination, transform.position) < 5 && !diveTaken)
                {
                    DiveToCompleteRun();
                }
            }
            else
            {
                if (Utility.GetDistance(agent.destination, transform.position) < 0.1f)
                {
                    CompleteRun();
                    runningBetweenWicket = false;
                }
                else if (Utility.GetDistance(agent.destination, transform.position) < 3 && !diveTaken && !batPlacedForRunEnd)
                {
                    PlaceBatOnGround();
                }
            }
        }
    }

    void CompleteRun()
    {
        if (!diveTaken)
        {
            animator.SetTrigger(animNonStriking);
        }
    }

    public void walkTo(Vector3 targetPosition)
    {
        animator.SetTrigger(animWalkProud);
        walking = true;
        agent.SetDestination(targetPosition);
    }

    /// <summary>
    /// Marking the bat as placed stops PlaceBatOnGround firing after the dive. Speed rises to 8 for
    /// the last stretch.
    /// </summary>
    public void DiveToCompleteRun()
    {
        if (!diveTaken)
        {
            batPlacedForRunEnd = true;
            animator.SetTrigger(animDive);
            agent.speed = 8;
            willJumpAtEnd = false;
            diveTaken = true;
        }
    }

    void PlaceBatOnGround()
    {
        batPlacedForRunEnd = true;
        animator.SetTrigger(animRunPlacingBat);
    }

    /// <summary>
    /// Turns back toward the end this run started from; currentRunSource keeps its value.
    /// </summary>
    public void CancelCurrentRun()
    {
        transform.LookAt(currentRunSource);
        agent.SetDestination(currentRunSource);
    }

    /// <summary>
    /// True once the batsman is closer to the destination than to the end he left.
    /// </summary>
    public bool HalfPitchCovered()
    {
        return Utility.GetDistance(transform.position, currentRunSource) > Utility.GetDistance(transform.position, agent.destination);
    }

    /// <summary>
    /// Uses the same 5-unit radius that triggers the dive in Update.
    /// </summary>
    public bool JumpAble()
    {
        return Utility.GetDistance(transform.position, agent.destination) < 5;
    }

    public void AppealPhaseDestination(Vector3 destination)
    {
        agent.SetDestination(destination);
    }
}
