/*
 * Places nine fielders for each delivery and decides which of them, plus the bowler and
 * wicketkeeper, chase the ball once it is hit. ResetFielders picks a layout, either from the
 * bowler's plan or from the field setup provider using balls played and the last shot angle, and
 * positions every fielder there. ActivateFielding then runs as a coroutine for each shot: it
 * splits fielders into chasers, close catchers, stump guards and idle watchers, waits until the
 * ball can no longer be fielded, and stores the result in outcome. Throws, run-out appeals and the
 * custom field-setup screen write shared state (targetStamp, ballMissedTheStamp, distanceatAppeal,
 * fielderPoss) that later queries read. EndOfFielding records balls played for the next reset and
 * stops the coroutines started on this component.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FielderManager : MonoBehaviour, ICustomFSUser
{
    public Minigame.FieldingConfig fieldConfig;
    public BallOutCome outcome;
    public GameObject fielderCollections;
    public Button customFsButton;
    public CustomFieldSetupController fsController;
    public GameObject fieldSetupObject;

    public Minimap miniMap;

    /// <summary>
    /// Filled in Awake from the children of fielderCollections, skipping child 0, so index i holds
    /// child i+1; the loops below assume nine entries.
    /// </summary>
    Fielder[] fielders;
    Fielder bowlerAsFielder;
    Fielder wkAsFielder;
    /// <summary>
    /// Only a default: SetFieldingTeamRating in Start replaces it with fieldConfig.runningSpeed.
    /// </summary>
    float fielderRunningSpeed = 8.8f;
    Bowler bowler;
    WicketKeeper wicketKeeper;
    Ball ballController;
    Animator fsControllerAnimator;
    /// <summary>
    /// Balls bowled so far, set through EndOfFielding; ResetFielders uses it to choose the layout
    /// for the first 36 balls.
    /// </summary>
    int ballPlayed;
    /// <summary>
    /// Indices into fielders of those chasing the current shot; the list is kept after
    /// ActivateFielding so that GetNearestFielderToGuard can exclude these fielders and
    /// GetPossibleFieldingPoint can scan them.
    /// </summary>
    List<int> fielderInRange = new List<int>();
    List<int> closeFielders = new List<int>();
    /// <summary>
    /// Angle of the previous shot, fed to the field setup provider on the next reset; Awake starts
    /// it at 45.
    /// </summary>
    int lastShotAngle;
    IFieldSetup fieldSetupKK;
    float distanceatAppeal;
    bool isNonstrikerRunout;
    bool ballThrownToKeeperEnd;
    public FieldingBalancing fieldingBalance;
    private List<int> fielderBeforePlayAnims;
    public float FielderRunningSpeed
    {
        get
        {
            return fielderRunningSpeed;
        }
        set
        {
            this.fielderRunningSpeed = value;
        }
    }

    public float DistanceAtAppeal
    {
        get
        {
            return distanceatAppeal;
        }
    }

    public bool IsNonstrikerRunout
    {
        get
        {
            return isNonstrikerRunout;
        }
    }

    public bool editFSClicked = false;

    /// <summary>
    /// Current layout and its gap regions; ResetFielders or ApplyFieldSetup write it, and
    /// FieldSetUpReset and GetGapRegion read it.
    /// </summary>
    FieldSetupOutput fielderPoss;
    public Fielder[] getAllFielders()
    {
        return fielders;
    }
    void Awake()
    {
        fieldSetupKK = fieldSetupObject.GetComponent<IFieldSetup>();
        ballPlayed = 0;
        lastShotAngle = 45;

        // When the player bats, the setup screen is filled with the current fielder positions;
        // otherwise the screen is opened for choosing a setup and this object is passed to
        // EnableFieldSetupSelection.
        customFsButton.onClick.AddListener(() =>
                                           {
                                               editFSClicked = true;
                                               BackButtonController.backController.AddSubscriber(CustomFieldSetupController.instance);
                                               if (isPlayerBatting)
                                               {
                                                   SetFieldingPos();
                                               }
                                               else
                                               {
                                                   OpenFs();
                                               }
                                           });

        fsControllerAnimator = fsController.GetComponent<Animator>();
        fielders = new Fielder[9];
        // Starts at 1 so child 0 of fielderCollections is never treated as a fielder.
        for (int i = 1; i < fielderCollections.transform.childCount; i++)
        {
            fielders[i - 1] = fielderCollections.transform.GetChild(i).GetComponent<Fielder>();
        }

        // Five pre-delivery animation hashes, which the nine fielders share in turn in
        // FielderBeforePlay.
        fielderBeforePlayAnims = new List<int>();
        fielderBeforePlayAnims.Add(Animator.StringToHash("beforePlay0"));
        fielderBeforePlayAnims.Add(Animator.StringToHash("beforePlay1"));
        fielderBeforePlayAnims.Add(Animator.StringToHash("beforePlay2"));
        fielderBeforePlayAnims.Add(Animator.StringToHash("beforePlay3"));
        fielderBeforePlayAnims.Add(Animator.StringToHash("beforePlay4"));
    }

    void Start()
    {
        ballController = RunTimeData.instance.Ball;
        // Sets fieldConfig and the running speed before any fielder is placed with fieldConfig.
        SetFieldingTeamRating(20f);
        bowlerAsFielder = RunTimeData.instance.Bowler.GetComponent<Fielder>();
        bowler = RunTimeData.instance.Bowler;
        wicketKeeper = RunTimeData.instance.WicketKeeper;
        wkAsFielder = RunTimeData.instance.WicketKeeper.GetComponent<Fielder>();
    }
    /// <summary>
    /// Copies each fielder's ground position into the setup screen, with x and z as the Vector2,
    /// and triggers the screen's "batsman" state.
    /// </summary>
    private void SetFieldingPos()
    {
        Vector2[] fieldingPos = new Vector2[9];
        Fielder[] fielders = RunTimeData.instance.FielderManager.getAllFielders();
        for (int i = 0; i < fielders.Length; i++)
        {
            fieldingPos[i] = new Vector2(fielders[i].transform.position.x, fielders[i].transform.position.z);
        }

        fsController.SetFieldingPosition(fieldingPos);
        fsControllerAnimator.SetTrigger("batsman");
    }

    /// <summary>
    /// Places each of the nine fielders at the stored layout at height 0.34 and clears the appeal
    /// distance; ApplyFieldSetup calls it after a custom setup is chosen.
    /// </summary>
    private void FieldSetUpReset()
    {
        Vector2[] fieldPos = fielderPoss.fielderPositions;
        for (int i = 0; i < 9; i++)
        {
            Vector3 pos = new Vector3(fieldPos[i].x, 0.34f, fieldPos[i].y);
            fielders[i].InitiateAtPosition(pos, fieldConfig);
        }
        distanceatAppeal = 0;
    }

    public void FielderBeforePlay()
    {
        for (int i = 0; i < 9; i++)
        {
            // Cycles through the five animations: fielders 0 and 5 play beforePlay0, and fielder 8
            // plays beforePlay3.
            int animIdx = i % 5;
            fielders[i].BeforePlayAnim(fielderBeforePlayAnims[animIdx]);
        }
    }

    /// <summary>
    /// Call before each delivery, with resetAtInningsStart set to restart the ball count; it clears
    /// shared and per-delivery state, chooses a layout, places the fielders and starts their
    /// pre-delivery animations.
    /// </summary>
    public void ResetFielders(bool resetAtInningsStart = false, bool isLeftHanded = false)
    {
        if (resetAtInningsStart)
        {
            ballPlayed = 0;
        }
        // These statics are shared by every Fielder, so they are cleared here before the next
        // chase.
        Fielder.fielderInAction = null;
        Fielder.catchMissed = false;
        Fielder.minChaseTime = 50000f;
        Fielder.minChaseFielder = null;
        Fielder.forceMiss = false;
        ballThrownToKeeperEnd = false;
        isNonstrikerRunout = false;

        Vector2[] fieldPos;

        BowlerFielding bowlerSetPlan = RunTimeData.instance.GetBowlerFielding();

        // Without a bowler plan the provider builds the layout: the first 36 balls use the
        // power-play and pacer input, later balls the other input, and both are steered by the
        // last shot angle.
        if (bowlerSetPlan == null)
        {
            if (ballPlayed < 36)
            {
                FieldSetupInput fsi = new FieldSetupInput();

                fsi.isPowerPlay = true;
                fsi.isAggressive = false;
                fsi.shotAngles = lastShotAngle;
                fsi.isPacer = true;

                fielderPoss = fieldSetupKK.GetFieldSetup(fsi);
            }
            else
            {
                FieldSetupInput fsi = new FieldSetupInput();

                fsi.isPowerPlay = false;
                fsi.isAggressive = false;
                fsi.shotAngles = lastShotAngle;
                fsi.isPacer = false;

                fielderPoss = fieldSetupKK.GetFieldSetup(fsi);
            }
        }
        else
        {

            // A bowler plan picks one stored aggressive, defensive or normal layout by index, and
            // its gap regions are recomputed.
            if (bowlerSetPlan.type == (int)BowlerFieldingPlan.Aggressive)
            {
                fieldPos = fieldSetupKK.GetAggresiveSetup(bowlerSetPlan.index);
            }
            else if (bowlerSetPlan.type == (int)BowlerFieldingPlan.Defensive)
            {
                fieldPos = fieldSetupKK.GetDefensiveSetup(bowlerSetPlan.index);
            }
            else
            {
                fieldPos = fieldSetupKK.GetNormalSetup(bowlerSetPlan.index);
            }
            fielderPoss.fielderPositions = fieldPos;
            fielderPoss.gapRegions = fieldSetupKK.FindingGapRegions(fieldPos);
        }

        fieldPos = fielderPoss.fielderPositions;

        for (int i = 0; i < 9; i++)
        {
            Vector3 pos = new Vector3(fieldPos[i].x, 0.34f, fieldPos[i].y);
            // The layout is mirrored for left-handed batsmen: a layout point (20, 15) becomes the
            // world position (20, 0.34, -15).
            if (isLeftHanded)
            {
                pos.z = -pos.z;
            }
            fielders[i].InitiateAtPosition(pos, fieldConfig);
        }
        distanceatAppeal = 0;
        // Clearing the throw target makes BallThrownToStamp true for any stump until the next
        // throw.
        targetStamp = null;
        ballMissedTheStamp = false;

        //beforeplay animation
        FielderBeforePlay();
    }

    /// <summary>
    /// Stores the ball count for the next ResetFielders and stops every coroutine started on this
    /// component, including ActivateFielding, the stump runs, the keeper guard routine and
    /// SetBallMissed.
    /// </summary>
    public void EndOfFielding(int ballPlayed)
    {
        this.ballPlayed = ballPlayed;
        StopAllCoroutines();
    }
    public IEnumerator ActivateFielding(float shotAngle)
    {
        lastShotAngle = (int)shotAngle;

        //calculating fielding range
        int deviation = 45;
        // The lists are reused between shots, so they are cleared before this shot's fielders are
        // collected.
        fielderInRange.Clear();
        closeFielders.Clear();
        guardingFielder = null;
        guardingFielderWK = null;

        FieldingRange range;
        // Widens the search cone by 15 degrees on each pass until at least one fielder is inside;
        // a 10 degree shot first checks 325 to 55.
        do
        {
            range = CalculateFieldingRange(shotAngle, deviation);
            fielderInRange = GetFieldersInRange(range);
            deviation += 15;
        } while (fielderInRange.Count == 0);

        bool spilFieldingActive = IsSlipFieldingActivated(shotAngle);

        // When the ball is faster than the threshold, close fielders are held back for a catching
        // decision instead of chasing.
        bool ballMovingFast = IsBallSpeedIsHigh();

        // Both results are kept in fields and decide below whether a stump needs a guarding
        // fielder.
        bowlerFielding = ActivateBowlerAsFielder(range);

        wkFielding = ActivateWKasFielder(shotAngle, ballMovingFast);

        for (int i = 0; i < fielderInRange.Count; i++)
        {
            if (ballMovingFast && fielders[fielderInRange[i]].IsCloseFielder())
            {
                closeFielders.Add(fielderInRange[i]);
            }
            else
            {
                fielders[fielderInRange[i]].ActivateFielding();
            }
        }

        // Skipped when a miss is forced for this delivery.
        if (!Fielder.forceMiss && closeFielders.Count > 0)
        {
            CloseFielderFieldingDecision(ballMovingFast, wkFielding);
        }

        // When the bowler chases, the nearest fielder that is not chasing runs to the bowler's
        // stump; the keeper case below does the same for the keeper's end.
        if (bowlerFielding)
        {
            Fielder guardingFielder = GetNearestFielderToGuard(RunTimeData.instance.BowlerStampController.MiddleStampPosition);
            this.guardingFielder = guardingFielder;
            guardingFielder.StopAllCoroutines();
            StartCoroutine(guardingFielder.RunToStampRoutine(RunTimeData.instance.BowlerStampController));
        }

        if (wkFielding)
        {
            Fielder guardingFielder = GetNearestFielderToGuard(RunTimeData.instance.StampController.MiddleStampPosition);
            guardingFielderWK = guardingFielder;
            guardingFielder.StopAllCoroutines();
            StartCoroutine(guardingFielder.RunToStampRoutine(RunTimeData.instance.StampController));
        }

        OtherFieldersActivity(fielderInRange);

        // Checks once per frame; a broken stump while the ball is still moving ends the wait
        // early, and GetBallOutCome then reports -3.
        while (ballController.IsBallFieldAble())
        {
            if (ballController.IsStopped == false && RunTimeData.instance.StampController.StampBroken == true)
            {
                break;
            }
            yield return Waitings.END_OF_FRAME;
        }

        outcome = GetBallOutCome();
    }

    public void SendGuardingFielderToStartPos()
    {
        if (this.guardingFielder != null)
        {
            guardingFielder.WalkToStartPosition();
        }
        if (this.guardingFielderWK != null)
        {
            guardingFielderWK.WalkToStartPosition();
        }
    }
    /// <summary>
    /// closeFielders is only filled when the ball is fast, so in practice the first branch runs
    /// when the keeper is also chasing, with all close fielders waiting, and the second branch runs
    /// when he is not.
    /// </summary>
    private void CloseFielderFieldingDecision(bool ballMovingFast, bool wkFielding)
    {
        int closeFielderCount = closeFielders.Count;
        if (ballMovingFast && wkFielding)
        {
            for (int i = 0; i < closeFielderCount; i++)
            {
                fielders[closeFielders[i]].ActivateSlipWait();
            }
        }
        else
        {
            // Chooses the close fielder whose direction from the ball on the ground plane is
            // nearest to the ball's horizontal velocity; one 10 degrees off that line wins over
            // one 30 degrees off, and only the winner attempts the catch.
            float angle = 360.0f;
            int angleIndex = -1;
            Vector2 facingDir;

            Vector3 velocity = ballController.GetCurrentVelocity();

            facingDir = new Vector2(velocity.x, ballController.GetCurrentVelocity().z);

            Vector3 ballDir = Vector3.zero;

            Vector2 dir = Vector2.zero;

            for (int i = 0; i < closeFielderCount; i++)
            {
                ballDir = fielders[closeFielders[i]].transform.position - ballController.transform.position;
                dir.x = ballDir.x;
                dir.y = ballDir.z;
                float fielderAngle = Vector2.Angle(dir, facingDir);
                if (fielderAngle < angle)
                {
                    angle = fielderAngle;
                    angleIndex = i;
                }
            }
            for (int i = 0; i < closeFielderCount; i++)
            {
                if (angleIndex == i)
                {
                    fielders[closeFielders[i]].ActivateSlipFielding();
                }
                else
                {
                    fielders[closeFielders[i]].ActivateSlipWait();
                }
            }
        }
    }

    /// <summary>
    /// True for shot angles strictly between 240 and 300.
    /// </summary>
    private bool IsSlipFieldingActivated(float shotAngle)
    {
        return (shotAngle > 240 && shotAngle < 300);
    }

    private bool IsBallSpeedIsHigh()
    {
        // The threshold of 13 is compared with the full 3D speed, height included.
        return ballController.GetCurrentVelocity().magnitude > 13;
    }

    /// <summary>
    /// Only fielders not chasing this shot are considered; minDist starts at 5000, so a fielder
    /// farther than that is never chosen, and null is returned if none qualifies.
    /// </summary>
    private Fielder GetNearestFielderToGuard(Vector3 stampPos)
    {
        float minDist = 5000.0f;
        Fielder guardingFielder = null;
        for (int i = 0; i < fielders.Length; i++)
        {
            if (!fielderInRange.Contains(i))
            {
                float dist = Utility.GetDistance(fielders[i].transform.position, stampPos);
                if (dist < minDist)
                {
                    minDist = dist;
                    guardingFielder = fielders[i];
                }
            }
        }
        return guardingFielder;
    }

    /// <summary>
    /// Every fielder that is neither chasing nor guarding a stump turns to watch the ball.
    /// </summary>
    private void OtherFieldersActivity(List<int> fielderInRange)
    {
        for (int i = 0; i < fielders.Length; i++)
        {
            if ((!fielderInRange.Contains(i)) && (fielders[i] != guardingFielder) && (fielders[i] != guardingFielderWK))
            {
                fielders[i].LookIdlyAtBall();
            }
        }
    }

    private float GetDistanceFromStamp(Fielder fielder)
    {
        return Utility.GetDistance(RunTimeData.instance.StampController.MiddleStampPosition, fielder.transform.position);
    }
    /// <summary>
    /// Re-initialises the keeper at his current spot; he chases only for shots from 260 to 280
    /// degrees inclusive, with a slip catch if the ball is fast, and otherwise runs his guard
    /// routine. Returns whether he chases.
    /// </summary>
    private bool ActivateWKasFielder(float shotAngle, bool ballMovingFast)
    {
        wicketKeeper.ActAsFielder();
        wkAsFielder.InitiateAtPosition(wkAsFielder.transform.position, fieldConfig);
        if (shotAngle >= 260 && shotAngle <= 280)
        {
            if (ballMovingFast)
            {
                wkAsFielder.ActivateSlipFielding();
            }
            else
            {
                wkAsFielder.ActivateFielding();
            }
            return true;
        }
        else
        {
            StartCoroutine(wkAsFielder.WKGuardRoutine());
            return false;
        }
    }

    /// <summary>
    /// Time for the keeper to reach the ball's intercept point at running speed; 17.6 units at 8.8
    /// gives 2 seconds.
    /// </summary>
    private float WicketKeeperChasingTime()
    {
        Vector3 target = ballController.OptimumTargetPoint(wicketKeeper.transform.position, fielderRunningSpeed);
        float distance = Utility.GetDistance(target, wicketKeeper.transform.position);
        return distance / fielderRunningSpeed;
    }

    /// <summary>
    /// Angles are in degrees and wrapped into 0 to 360, so a range can straddle zero: a shot at 340
    /// with deviation 45 gives min 295 and max 25.
    /// </summary>
    private FieldingRange CalculateFieldingRange(float shotAngle, int deviation)
    {
        FieldingRange range;
        range.minAngle = shotAngle - deviation;
        range.maxAngle = (shotAngle + deviation) % 360;
        if (range.minAngle < 0)
        {
            range.minAngle = 360 + range.minAngle;
        }
        return range;
    }

    private List<int> GetFieldersInRange(FieldingRange range)
    {
        List<int> indices = new List<int>();
        for (int i = 0; i < fielders.Length; i++)
        {
            if (fielders[i].IsWithinRange(range))
            {
                indices.Add(i);
            }
        }
        return indices;
    }

    /// <summary>
    /// The bowler chases only when inside the same cone as the fielders; otherwise he runs back to
    /// his own stump.
    /// </summary>
    private bool ActivateBowlerAsFielder(FieldingRange range)
    {
        bowlerAsFielder.InitiateAtPosition(bowlerAsFielder.transform.position, fieldConfig);
        if (bowlerAsFielder.IsWithinRange(range))
        {
            bowlerAsFielder.ActivateFielding();
            return true;
        }
        else
        {
            StartCoroutine(bowlerAsFielder.RunToStampRoutine(RunTimeData.instance.BowlerStampController));
            return false;
        }
    }

    public bool isPlayerBatting;
    /// <summary>
    /// Outcome codes: a ball that crosses the boundary gives 4 if Dropped is set and 6 if not.
    /// Inside the field, a ball that is not dropped gives -4 when bowlerAsFielder.IamTheMan is set
    /// and -1 otherwise, and a dropped ball gives -2. A stump broken while the ball still moves
    /// overrides all of these with -3.
    /// </summary>
    private BallOutCome GetBallOutCome()
    {
        int outcome = 0;
        if (ballController.IsCrossedBoundary())
        {
            if (ballController.Dropped)
            {
                outcome = 4;
            }
            else
            {
                outcome = 6;
            }
        }
        else if (!ballController.Dropped)
        {
            if (bowlerAsFielder.IamTheMan)
            {
                outcome = -4;
            }
            else
            {
                outcome = -1;
            }
        }
        else
        {
            outcome = -2;
        }
        if (!ballController.IsStopped && RunTimeData.instance.StampController.StampBroken == true)
        {
            outcome = -3;
        }

        return new BallOutCome(outcome);
    }

    public void ReadyFielders()
    {
        for (int i = 0; i < fielders.Length; i++)
        {
            fielders[i].ReadyFielding();
        }
    }

    public float GetMinimumFieldingTime()
    {
        // Constant, whatever the state.
        return 1f;
    }

    public void ApealForWicket()
    {
        bowlerAsFielder.ApealForWicket();

        // The keeper is switched to fielder mode before appealing, as in ActivateWKasFielder.
        wicketKeeper.ActAsFielder();
        wicketKeeper.ApealForWicket();

        for (int i = 0; i < fielders.Length; i++)
        {
            fielders[i].ApealForWicket();
        }
    }

    /// <summary>
    /// Despite the variable names, this compares straight-line distances from each chaser's
    /// intercept point to the ball's current position. It returns the winner's current position,
    /// not the intercept point. The bowler replaces the winner only if strictly closer, and
    /// Vector3.zero comes back if nothing is under 4000.
    /// </summary>
    public Vector3 GetPossibleFieldingPoint()
    {
        float minTimeRequired = 4000;
        Vector3 ballPosition = ballController.transform.position;
        Vector3 nearestFielderPosition = Vector3.zero;
        for (int i = 0; i < fielderInRange.Count; i++)
        {
            Vector3 target = ballController.OptimumTargetPoint(fielders[fielderInRange[i]].transform.position, fielderRunningSpeed);
            float timeRequired = Utility.GetDistance(target, ballPosition);
            if (timeRequired < minTimeRequired)
            {
                minTimeRequired = timeRequired;
                nearestFielderPosition = fielders[fielderInRange[i]].transform.position;
            }
        }

        Vector3 targetBowler = ballController.OptimumTargetPoint(bowlerAsFielder.transform.position, fielderRunningSpeed);
        float bowlerTimeRequired = Utility.GetDistance(targetBowler, ballPosition);

        if (bowlerTimeRequired < minTimeRequired)
        {
            nearestFielderPosition = bowlerAsFielder.transform.position;
        }

        return nearestFielderPosition;
    }

    /// <summary>
    /// Stump targeted by the last throw; null means no throw since the last reset.
    /// </summary>
    StampController targetStamp;
    bool bowlerFielding;
    private bool wkFielding;
    public Fielder GuardingFielder
    {
        get
        {
            return guardingFielder;
        }
        set
        {
            this.guardingFielder = value;
        }
    }
    Fielder guardingFielder;
    Fielder guardingFielderWK;
    bool ballMissedTheStamp = false;
    /// <summary>
    /// Balls the thrown to position.
    /// </summary>
    /// <param name="targetStamp">Target stamp.</param>
    /// <param name="ballForce">Ball force.</param>
    public void BallThrownToPosition(StampController targetStamp, Vector3 ballForce)
    {
        // A throw at the keeper's stump sets the flag that IsBallThrownToKeeperEnd reads.
        if (targetStamp == RunTimeData.instance.StampController)
        {
            ballThrownToKeeperEnd = true;
        }
        ballMissedTheStamp = false;
        this.targetStamp = targetStamp;
        ballForce.y = 0;
        // Arrival is estimated with the horizontal throw force used as a speed, plus a 0.5 s
        // margin: 20 units at force 40 gives 0.5 + 0.5 = 1 s, after which ballMissedTheStamp turns
        // true.
        float reachStampTime = Utility.GetDistance(ballController.transform.position, targetStamp.MiddleStampPosition) / ballForce.magnitude;
        reachStampTime += 0.5f;
        StartCoroutine(SetBallMissed(reachStampTime));
    }

    IEnumerator SetBallMissed(float waitTime)
    {

        yield return new WaitForSeconds(waitTime);

        ballMissedTheStamp = true;
    }

    /// <summary>
    /// Records how far the nearest batsman was from the stump at the appeal and whether he was the
    /// non-striker, then has the keeper appeal.
    /// </summary>
    public void SetDistanceAtAppeal(NearestBatsman nearestBatsman)
    {
        distanceatAppeal = nearestBatsman.distanceFromStamp;
        isNonstrikerRunout = nearestBatsman.isNonstriker;
        wicketKeeper.ApealForWicket();
    }
    public bool BallMissedTheStampAfterThrow()
    {
        return ballMissedTheStamp;
    }

    public bool BallThrownToStamp(StampController guardingStamp)
    {
        // True when no throw has been made since the last reset or the throw was aimed at this
        // stump.
        return (targetStamp == null) || ((targetStamp != null) && (targetStamp == guardingStamp));
    }

    public void SetFieldingTeamRating(float teamRating)
    {
        // The balancing table maps the rating to a config whose running speed drives all intercept
        // calculations here.
        fieldConfig = fieldingBalance.GetFieldingConfig(teamRating);

        fielderRunningSpeed = fieldConfig.runningSpeed;

    }

    public Vector2 GetGapRegion()
    {
        // First stored gap region of the current layout.
        return fielderPoss.gapRegions[0];
    }

    /// <summary>
    /// Takes positions from the setup screen, recomputes their gap regions, moves all nine fielders
    /// and refreshes the minimap.
    /// </summary>
    public void ApplyFieldSetup(Vector2[] fielderPositions)
    {

        fielderPoss = new FieldSetupOutput();
        fielderPoss.fielderPositions = fielderPositions;
        fielderPoss.gapRegions = fieldSetupKK.FindingGapRegions(fielderPositions);
        FieldSetUpReset();
        miniMap.ShowFieldSetup();
    }

    private void OpenFs()
    {
        fsControllerAnimator.SetTrigger(visible);
        // TryNewFS is called by name through Invoke after 0.5 s, so that method must keep this
        // exact name.
        Invoke("TryNewFS", 0.5f);
    }

    private void TryNewFS()
    {
        fsController.EnableFieldSetupSelection(this);
    }

    private static readonly int visible = Animator.StringToHash("visible");
    public bool IsBallThrownToKeeperEnd()
    {
        return ballThrownToKeeperEnd;
    }

    public void EaseFielders()
    {
        for (int i = 0; i < fielders.Length; i++)
        {
            fielders[i].LookIdlyAtBall();
        }
    }
}
