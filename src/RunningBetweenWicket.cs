/*
 * Runs the striker and non-striker between the wickets, either through the automatic
 * BatsmanRunBetweenWicket coroutine or through user calls such as StartUserRunning and
 * CancelCurrentRun. Start caches both batsmen and the ball from RunTimeData, so it must run before
 * any other member is used. The automatic loop estimates how long the fielding side needs, takes a
 * run when that estimate is high enough, and on risky runs makes the batsman nearer the ball's end
 * dive. runningScore counts the runs started since it was last reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunningBetweenWicket : MonoBehaviour
{
    Striker striker;
    NewBatsman nonStriker;

    Ball ball;

    Vector3 middleStampPosition;

    int runningScore;
    public RbwUI rbwUI;

    /// <summary>
    /// Stays 0 until SetRunningSpeed is called; both batsmen receive this value in EnableRunning.
    /// </summary>
    float runningSpeed = 0;

    /// <summary>
    /// Set by LookForRBW only for risky runs and cleared after one dive, so each run gets at most
    /// one dive.
    /// </summary>
    bool lookToJump;

    // Use this for initialization
    void Start()
    {
        striker = RunTimeData.instance.Batsman;
        nonStriker = RunTimeData.instance.NonStriker;
        ball = RunTimeData.instance.Ball;
        middleStampPosition = RunTimeData.instance.StampController.MiddleStampPosition;
    }

    public bool IsBatsmenRunning()
    {
        return striker.IsRunning() || nonStriker.IsRunning();
    }
    public bool IsHalfPitchCovered()
    {
        return striker.HalfPitchCovered();
    }
    public bool IsBatsmenJumpable()
    {

        return striker.JumpAble();
    }
    public int RunningScore
    {
        get
        {
            return runningScore;
        }
    }

    public void SetRunningSpeed(float speed)
    {
        runningSpeed = speed;
    }

    public IEnumerator BatsmanRunBetweenWicket()
    {
        yield return Waitings.WAIT_POINT_ONE;
        striker.EnableRunning(runningSpeed);
        nonStriker.EnableRunning(runningSpeed);
        yield return Waitings.WAIT_POINT_TWO;
        int tempRun = 0;
        runningScore = 0;
        bool diveTaken = false;
        // Each pass asks LookForRBW for a decision, starts one run for both batsmen and polls
        // every frame until both stop; the loop ends when no run is taken or the ball is dead.
        do
        {
            tempRun = LookForRBW();
            if (tempRun > 0)
            {
                runningScore++;
                striker.StartTakingRuns(1);
                nonStriker.StartTakingRuns(1);
                while (striker.IsRunning() || nonStriker.IsRunning())
                {
                    if (lookToJump && IsBatsmenJumpable())
                    {
                        BatsmanJump();
                        diveTaken = true;
                        lookToJump = false;
                    }
                    yield return Waitings.END_OF_FRAME;
                }

            }
        } while (tempRun > 0 && !ball.IsDead);
    }

    public void EnableUserRunning()
    {
        striker.EnableRunning(runningSpeed);
        nonStriker.EnableRunning(runningSpeed);
        runningScore = 0;
        rbwUI.InitiateUI();
    }

    public void DisableRunnigInteraction()
    {
        // This also stops a running BatsmanRunBetweenWicket loop, since that loop is a coroutine
        // on this component.
        StopAllCoroutines();
        rbwUI.DeactivateUI();
    }
    public void StartUserRunning()
    {
        runningScore++;
        striker.EnableRunning(runningSpeed);
        nonStriker.EnableRunning(runningSpeed);
        striker.StartTakingRuns(1);
        nonStriker.StartTakingRuns(1);

    }
    public void CancelCurrentRun()
    {
        runningScore--;
        striker.CancelCurrentRun();
        nonStriker.CancelCurrentRun();
    }
    public void BatsmanJump()
    {
        NewBatsman batsmanToJump = FindBatsmanToJump();
        batsmanToJump.DiveToCompleteRun();
    }

    /// <summary>
    /// Picks the batsman closer to the end nearest the ball; when the distances are equal, the
    /// striker dives.
    /// </summary>
    private NewBatsman FindBatsmanToJump()
    {
        Vector3 centerpoint = GetNearestStampPosition();
        if (Utility.GetDistance(striker.transform.position, centerpoint) > Utility.GetDistance(nonStriker.transform.position, centerpoint))
        {

            return nonStriker;
        }
        else
        {
            return striker;
        }
    }

    /// <summary>
    /// Ends are compared by the ball's distance to each middle stamp; a tie gives the
    /// StampController end.
    /// </summary>
    private Vector3 GetNearestStampPosition()
    {
        float distFromStriker = Utility.GetDistance(ball.transform.position, RunTimeData.instance.StampController.MiddleStampPosition);
        float distFromNonStriker = Utility.GetDistance(ball.transform.position, RunTimeData.instance.BowlerStampController.MiddleStampPosition);
        if (distFromStriker > distFromNonStriker)
        {
            return RunTimeData.instance.BowlerStampController.MiddleStampPosition;
        }
        else
        {
            return RunTimeData.instance.StampController.MiddleStampPosition;
        }
    }
    /// <summary>
    /// Estimates fielding time in seconds at 15 units per second. For a moving ball it takes the
    /// predicted fielding point's distance to the nearer stamp, then adds Fielder.minChaseTime and
    /// 0.3 s of turning. For a stopped ball it uses only the distance to the StampController middle
    /// stamp, so a stopped ball 30 units away gives 2.0 s.
    /// </summary>
    private int LookForRBW()
    {
        float totalFieldingTime = 0;

        lookToJump = false;

        if (!ball.IsStopped)
        {
            Vector3 tempVector = RunTimeData.instance.FielderManager.GetPossibleFieldingPoint();
            float HalfPitchTime = GetNearestStampDistance(tempVector) / 15f;
            float ReactionTime = Fielder.minChaseTime + HalfPitchTime;

            float TurningTime = 0.3f;

            totalFieldingTime = ReactionTime + TurningTime;
        }
        else
        {
            totalFieldingTime = Utility.GetDistance(ball.transform.position, RunTimeData.instance.StampController.MiddleStampPosition) / 15f;
        }
        // At 2.3 s or more the run counts as safe, so neither batsman dives at the end.
        if (totalFieldingTime >= 2.3f)
        {
            nonStriker.DontJumpAtEnd();
            striker.DontJumpAtEnd();
            return 1;
        }
        if (willGoForRiskyRun(totalFieldingTime))
        {
            lookToJump = true;
            return 1;
        }
        return 0;
    }

    float GetNearestStampDistance(Vector3 ballTakingPoint)
    {
        float distFromStriker = Utility.GetDistance(ballTakingPoint, RunTimeData.instance.StampController.MiddleStampPosition);
        float distFromNonStriker = Utility.GetDistance(ballTakingPoint, RunTimeData.instance.BowlerStampController.MiddleStampPosition);
        return Mathf.Min(distFromStriker, distFromNonStriker);
    }
    bool willGoForRiskyRun(float totalFieldingTime)
    {
        // A risky run is taken when less than a quarter of 2.3 s remains, which means a time above
        // 1.725 s: 2.0 gives 0.3 / 2.3 ≈ 0.13 and runs, while 1.5 gives about 0.35 and does not.
        float remainingTime = 2.3f - totalFieldingTime;
        double percentage = remainingTime / 2.3;
        if (percentage < 0.25)
            return true;
        return false;
    }
}
