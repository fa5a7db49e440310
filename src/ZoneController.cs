/*
 * Holds the geometry for one delivery: bowler and ball spawn points for over and round the wicket,
 * timing lines along x that grade the ball's position, the ball's predicted waypoints, and its
 * final position at the hit plane. Awake copies everything from minigameTransform and keeps the
 * defaults as the over-the-wicket set, so GoOverTheWicket and GoRoundTheWicket can swap between
 * the two sets. Only the start and end timing lines are set in Awake; the inner lines stay 0 until
 * ApplyContactEffect fetches them. GetBallHeightAtX, GetBallZAtX and IsOutsideWideRegion read the
 * waypoints, so SetBallWaypoints must come first.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZoneController : MonoBehaviour
{
    public MinigameTransform minigameTransform;

    public AssetBattingTimingLines assetTimingLines;

    private float timingStartLine,
        timingTooEarlyLine,
        timingEarlyLine,
        timingGoodLine,
        timingPerfectLine,
        timingLateLine,
        timingEndLine;

    private Vector3 paceBallPosition,
        spinBallPosition,
        paceBallPositionOTW,
        paceBallPositionRTW,
        spinBallPositionOTW,
        spinBallPositionRTW;

    public GameObject ballFinalHitPlane, batsmanRefs;

    private Vector3 strikerPosition,
        paceBowlerPosition,
        spinBowlerPosition,
        paceBowlePositionOTW,
        paceBowlerPositionRTW,
        spinBowlerPositionOTW,
        spinBowlerPositionRTW,
        ballFinalPosition;

    private Quaternion rightHandedRotation, leftHandedRotation;
    private Quaternion paceBowlerRotation, spinBowlerRotation, paceBowlerRotationRTW, spinBowlerRotationRTW, paceBowlerRotationOTW, spinBowlerRotationOTW;
    private BoxCollider pitchCollider;

    public bool inWideZone;

    private PhysicMaterial pitchMaterial;
    private float maxBounciness = 0.8f, minBounciness = 0.5f;

    public float totalTimingPhysicalLength;

    public AdjustBattingTiming battingTimingAdjust;

    private float wideOffSideLength, wideLegSideLength, pitchEndX;

    private List<Vector3> ballWayPoints;

    /// <summary>
    /// The contact value is truncated to int, so 3.9 and 3.0 give the same lines. The start and end
    /// lines are left unchanged.
    /// </summary>
    void UpdateTimingZoneRanges(float contactValue)
    {
        BattingTimingLine newTimingLine = battingTimingAdjust.AdjustTimingState((int)contactValue);

        timingLateLine = newTimingLine.timingLateLine;
        timingPerfectLine = newTimingLine.timingPerfectLine;
        timingGoodLine = newTimingLine.timingGoodLine;
        timingEarlyLine = newTimingLine.timingEarlyLine;
        timingTooEarlyLine = newTimingLine.timingTooEarlyLine;
    }

    void Awake()
    {
        pitchEndX = minigameTransform.pitchEndX;
        timingStartLine = minigameTransform.timingZoneStart;
        timingEndLine = minigameTransform.timingZoneEnd;
        // Length of the timing zone in world x. It is passed to AdjustBattingTiming with the two
        // edges, end first.
        totalTimingPhysicalLength = minigameTransform.timingZoneEnd - minigameTransform.timingZoneStart;
        battingTimingAdjust.Initiate(minigameTransform.timingZoneEnd, minigameTransform.timingZoneStart, totalTimingPhysicalLength);
        strikerPosition = minigameTransform.strikerStart;

        paceBowlerRotation = minigameTransform.paceBowlerRotation;
        spinBowlerRotation = minigameTransform.spinBowlerRotation;

        paceBallPosition = minigameTransform.paceBallPosition;
        spinBallPosition = minigameTransform.spinBallPosition;
        paceBowlerPosition = minigameTransform.paceBowlerPosition;
        spinBowlerPosition = minigameTransform.spinBowlerPosition;
        // The scene rotation counts as right-handed; the left-handed rotation adds 180 degrees
        // about x to its Euler angles.
        rightHandedRotation = transform.rotation;
        Vector3 rightHandEulerAngles = rightHandedRotation.eulerAngles;
        rightHandEulerAngles.x += 180;
        leftHandedRotation = Quaternion.Euler(rightHandEulerAngles);
        // The loaded positions and rotations become the over-the-wicket set, so GoOverTheWicket
        // restores exactly what Awake loaded.
        paceBallPositionOTW = paceBallPosition;
        spinBallPositionOTW = spinBallPosition;

        paceBowlePositionOTW = paceBowlerPosition;
        spinBowlerPositionOTW = spinBowlerPosition;
        paceBowlerRotationOTW = minigameTransform.paceBowlerRotation;
        spinBowlerRotationOTW = minigameTransform.spinBowlerRotation;

        paceBallPositionRTW = minigameTransform.paceBallPositionRTW;
        spinBallPositionRTW = minigameTransform.spinBallPositionRTW;
        paceBowlerPositionRTW = minigameTransform.paceBowlerPositionRTW;
        spinBowlerPositionRTW = minigameTransform.spinBowlerPositionRTW;
        paceBowlerRotationRTW = minigameTransform.paceBowlerRotationRTW;
        spinBowlerRotationRTW = minigameTransform.spinBowlerRotationRTW;

        // Needs a BoxCollider on this object; SetPitchBounciness edits its material.
        pitchCollider = GetComponent<BoxCollider>();
        pitchMaterial = pitchCollider.material;

        wideLegSideLength = minigameTransform.legSideLength;
        wideOffSideLength = minigameTransform.offSideLength;
    }

    /// <summary>
    /// For a right-hander the ball is outside when its final z passes offSideLength, or when it
    /// passes -legSideLength and its z at the striker's x is also below the striker's z. The
    /// left-handed branch mirrors every sign. With offSideLength 1.0, a final z of 1.2 is outside
    /// whatever the second test gives. Both FinalBallPosition and the waypoints must be current.
    /// </summary>
    public bool IsOutsideWideRegion(bool isLeftHanded)
    {
        float ballZAtStrikerX = GetBallZAtX(strikerPosition.x);
        float ballZAtWide = FinalBallPosition.z;

        if (isLeftHanded)
        {
            return ballZAtWide < -wideOffSideLength || (ballZAtWide > wideLegSideLength && ballZAtStrikerX > -strikerPosition.z);
        }

        return ballZAtWide > wideOffSideLength || (ballZAtWide< -wideLegSideLength && ballZAtStrikerX < strikerPosition.z);
    }

    public Vector3 SpinBallPosition
    {
        get { return spinBallPosition; }
    }
    public Vector3 PaceBallPosition
    {
        get { return paceBallPosition; }
    }
    public Vector3 PaceBowlerPosition
    {
        get { return paceBowlerPosition; }
    }
    public Vector3 SpinBowlerPosition
    {
        get { return spinBowlerPosition; }
    }
    public Vector3 FinalBallPosition
    {
        get { return ballFinalPosition; }
    }
    public Quaternion PaceBowlerRotation
    {
        get { return paceBowlerRotation; }
    }
    public Quaternion SpinBowlerRotation
    {
        get { return spinBowlerRotation; }
    }

    public void GoOverTheWicket()
    {
        paceBallPosition = paceBallPositionOTW;
        paceBowlerPosition = paceBowlePositionOTW;
        paceBowlerRotation = paceBowlerRotationOTW;
        spinBallPosition = spinBallPositionOTW;
        spinBowlerPosition = spinBowlerPositionOTW;
        spinBowlerRotation = spinBowlerRotationOTW;
    }

    public void GoRoundTheWicket()
    {
        paceBallPosition = paceBallPositionRTW;
        paceBowlerPosition = paceBowlerPositionRTW;
        paceBowlerRotation = paceBowlerRotationRTW;
        spinBallPosition = spinBallPositionRTW;
        spinBowlerPosition = spinBowlerPositionRTW;
        spinBowlerRotation = spinBowlerRotationRTW;
    }

    public void ApplyContactEffect(float contactValue)
    {
        UpdateTimingZoneRanges(contactValue);
    }

    /// <summary>
    /// Absolute difference: (2, 5) and (5, 2) both give 3.
    /// </summary>
    private float getDifference(float num1, float num2)
    {
        if (num1 >= num2)
        {
            return num1 - num2;
        }
        else
        {
            return num2 - num1;
        }
    }

    /// <summary>
    /// Each band is closed below and open above. Below timingTooEarlyLine the result is EARLY_MISS,
    /// and at timingEndLine or beyond it is MISS. Before ApplyContactEffect the inner lines are all
    /// 0, so any x from 0 up to timingEndLine grades LATE.
    /// </summary>
    internal BallTimingState getCurrentTimingState(Vector3 ballPos)
    {
        var zoneState = BallTimingState.EARLY_MISS;
        if (ballPos.x >= timingTooEarlyLine && ballPos.x < timingEarlyLine)
        {
            zoneState = BallTimingState.TOO_EARLY;
        }
        else if (ballPos.x >= timingEarlyLine && ballPos.x < timingGoodLine)
        {
            zoneState = BallTimingState.EARLY;
        }
        else if (ballPos.x >= timingGoodLine && ballPos.x < timingPerfectLine)
        {
            zoneState = BallTimingState.GOOD;
        }
        else if (ballPos.x >= timingPerfectLine && ballPos.x < timingLateLine)
        {
            zoneState = BallTimingState.PERFECT;
        }
        else if (ballPos.x >= timingLateLine && ballPos.x < timingEndLine)
        {
            zoneState = BallTimingState.LATE;
        }
        else if (ballPos.x >= timingEndLine)
        {
            zoneState = BallTimingState.MISS;
        }
        return zoneState;
    }

    public void SetBallFinalPosition(Vector3 position)
    {
        ballFinalPosition = position;
    }

    /// <summary>
    /// Clears the wide flag and takes the hit plane's current world position as the final ball
    /// position.
    /// </summary>
    public void ResetFinalBallPosition()
    {
        inWideZone = false;
        ballFinalPosition = ballFinalHitPlane.transform.position;
    }

    public void DisableCollider()
    {
        pitchCollider.enabled = false;
    }

    public void EnableCollider()
    {
        pitchCollider.enabled = true;
    }

    /// <summary>
    /// Maps 0..1 linearly onto 0.5..0.8, so 0.5 gives 0.65. Input is not clamped, so 2 gives 1.1.
    /// </summary>
    public void SetPitchBounciness(float bounciness)
    {
        pitchMaterial.bounciness = minBounciness + (maxBounciness - minBounciness) * bounciness;
    }

    public float getBallPosPercentile(Vector3 ballPos)
    {
        if (ballPos.x < timingStartLine)
        {
            return 0f; ;
        }
        else if (ballPos.x >= timingStartLine && ballPos.x < timingEndLine)
        {
            return (ballPos.x - (timingStartLine)) / (timingEndLine - timingStartLine);
        }
        return 1f;
    }

    public float GetPerfectLine()
    {
        return timingPerfectLine;
    }
    public float GetTimingEndLine()
    {
        return timingEndLine;
    }

    public float GetPitchEndX()
    {
        return pitchEndX;
    }

    public void SetBallWaypoints(List<Vector3> waypoints)
    {
        ballWayPoints = waypoints;
    }

    //get ball height at batsman's X. 
    public float GetBallHeightAtX(float posX)
    {
        // Binary search over ballWayPoints, which must be sorted by ascending x and hold three or
        // more points. The loop exits only when offset and upper are adjacent, then returns the y
        // of the one nearer in x, with ties going to offset. With x values 0, 1, 2, 3 and posX
        // 1.4, the range narrows to indices 1 and 2, and x = 1 is nearer. A posX beyond either end
        // returns that end's y.
        int offset = 0;

        int upper = ballWayPoints.Count - 1;
        float posY = 0f;

        int whloopCount = 0;

        while (true)
        {
            int mid = (offset + (upper - offset) / 2);

            if (ballWayPoints[mid].x < posX)
            {
                offset = mid;
            }
            else
            {
                upper = mid;
            }

            if (upper == offset + 1)
            {
                if (Mathf.Abs(ballWayPoints[offset].x - posX) > Mathf.Abs(ballWayPoints[upper].x - posX))
                {
                    posY = ballWayPoints[upper].y;
                }
                else
                {
                    posY = ballWayPoints[offset].y;
                }
                break;
            }

            whloopCount++;
        }

        return posY;
    }

    /// <summary>
    /// Same search as GetBallHeightAtX, returning z instead of y. IsOutsideWideRegion calls it at
    /// the striker's x.
    /// </summary>
    public float GetBallZAtX(float posX)
    {
        int offset = 0;
        int upper = ballWayPoints.Count - 1;

        float posZ = 0f;

        int whloopCount = 0;

        while (true)
        {
            int mid = (offset + (upper - offset) / 2);

            if (ballWayPoints[mid].x < posX)
            {
                offset = mid;
            }
            else
            {
                upper = mid;
            }

            if (upper == offset + 1)
            {
                if (Mathf.Abs(ballWayPoints[offset].x - posX) > Mathf.Abs(ballWayPoints[upper].x - posX))
                {
                    posZ = ballWayPoints[upper].z;
                }
                else
                {
                    posZ = ballWayPoints[offset].z;
                }
                break;
            }

            whloopCount++;
        }

        return posZ;
    }

}
