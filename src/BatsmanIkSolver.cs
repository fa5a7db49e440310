/*
 * Moves the batsman sideways so that a per-shot reference point tracks the ball's final line, and
 * answers shot-selection queries from the same reference table. Awake builds right-handed
 * reference positions from minigameTransform, z-mirrored left-handed copies, and a per-shot
 * hit-time table. SetToLeftHand or SetToRightHand then chooses which table shotRefTable points at.
 * SlideToBall fixes the start reference, the batsman's offset from it and a z-only target, and
 * Update then eases the reference toward that target each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class BatsmanIkSolver : MonoBehaviour
{
    Striker batsman;

    private bool sliding, shotOutOfRange;

    Vector3 finalBallPosition, falseMovePosition;

    public MinigameTransform minigameTransform;

    Vector3 currentRefPosition, currentDistanceVector;

    /// <summary>
    /// Points at leftShotRefTable or rightShotRefTable itself, not a copy. It starts empty, so
    /// every lookup misses until a hand is chosen.
    /// </summary>
    Dictionary<ShotTypes, Vector3> shotRefTable;
    Dictionary<ShotTypes, Vector3> rightShotRefTable;
    Dictionary<ShotTypes, Vector3> leftShotRefTable;

    Dictionary<ShotTypes, float> hitNormalizedTable;

    /// <summary>
    /// Multiplier on deltaTime for the Lerp in moveRefTowardsBall. At 60 fps it closes about 10/60
    /// ≈ 0.17 of the remaining gap per frame.
    /// </summary>
    float moveSpeed = 10;

    void Awake()
    {
        InitiateShotRefs();
    }

    void Start()
    {
        batsman = RunTimeData.instance.Batsman;
    }

    // Update is called once per frame
    void Update()
    {
        if (sliding)
        {
            if (shotOutOfRange)
            {
                FalseMoveTowardsBall();
            }
            else
            {
                moveRefTowardsBall();
            }

        }
    }

    void FalseMoveTowardsBall()
    {

    }

    public bool ShotOutOfRange
    {
        get { return shotOutOfRange; }
    }

    /// <summary>
    /// Needs minigameTransform assigned before Awake. Because each shot is added with
    /// Dictionary.Add, a repeated shotType in shotReferences throws ArgumentException.
    /// </summary>
    void InitiateShotRefs()
    {
        shotRefTable = new Dictionary<ShotTypes, Vector3>();
        leftShotRefTable = new Dictionary<ShotTypes, Vector3>();
        rightShotRefTable = new Dictionary<ShotTypes, Vector3>();
        hitNormalizedTable = new Dictionary<ShotTypes, float>();

        for (int i = 0; i < minigameTransform.shotReferences.Count; i++)
        {
            rightShotRefTable.Add(minigameTransform.shotReferences[i].shotType, minigameTransform.shotReferences[i].refPosition);
            Vector3 leftShotRefPosition = minigameTransform.shotReferences[i].refPosition;
            // Mirrors across the z = 0 plane, so z 0.3 becomes -0.3 while x and y stay.
            leftShotRefPosition.z = -leftShotRefPosition.z;
            leftShotRefTable.Add(minigameTransform.shotReferences[i].shotType, leftShotRefPosition);

            hitNormalizedTable.Add(minigameTransform.shotReferences[i].shotType, minigameTransform.shotReferences[i].hitNormalizedTime);
        }
    }

    public void SetToLeftHand()
    {
        shotRefTable = leftShotRefTable;
    }

    public void SetToRightHand()
    {
        shotRefTable = rightShotRefTable;
    }

    /// <summary>
    /// Places the batsman at the eased reference plus the offset captured in SlideToBall, so the
    /// body moves exactly as far as the reference. Only z changes, because the target shares the
    /// reference's x and y.
    /// </summary>
    void moveRefTowardsBall()
    {
        currentRefPosition = Vector3.Lerp(currentRefPosition, finalBallPosition, Time.deltaTime * moveSpeed);
        batsman.transform.position = currentRefPosition + currentDistanceVector;
    }

    bool IsLegSideShot(ShotTypes shotType)
    {
        return shotType == ShotTypes.PULL || shotType == ShotTypes.GLANCE || shotType == ShotTypes.HOOK || shotType == ShotTypes.SWEEP;
    }

    /// <summary>
    /// Does nothing when no table is set, when the current hand has no reference for the shot, or
    /// when slideActive is false.
    /// </summary>
    public void SlideToBall(bool isOutsideWide, ShotTypes type, Vector3 ballFinalPosition, bool slideActive = true)
    {
        if (shotRefTable == null)
        {
            return;
        }

        if (!shotRefTable.ContainsKey(type) || !slideActive)
        {
            return;
        }


        currentRefPosition = shotRefTable[type];
        currentDistanceVector = batsman.transform.position - currentRefPosition;

        sliding = true;
        shotOutOfRange = false;
        finalBallPosition = ballFinalPosition;
        // Only the ball's z is kept, so the slide runs purely sideways.
        finalBallPosition.x = currentRefPosition.x;
        finalBallPosition.y = currentRefPosition.y;

        // A ball outside the wide line stops the slide and records half of the z gap instead. For
        // example, reference z 0.2 and ball z 1.0 give falseMovePosition.z = 0.4.
        if (isOutsideWide)
        {
            sliding = false;
            shotOutOfRange = true;
            falseMovePosition = currentRefPosition;
            falseMovePosition.z = (finalBallPosition.z - currentRefPosition.z) / 2;
        }

    }

    /// <summary>
    /// Keeps each shot whose height window contains the ball's height at that shot's bat x. If none
    /// does, it returns only the shot with the nearest window edge. shotTypes needs at least one
    /// entry for the fallback, and ZoneController must already hold waypoints.
    /// </summary>
    public List<PossibleShotData> GetPossibleShots(List<ShotTypes> shotTypes, ZoneController zoneController)
    {
        List<ShotRef> tmpRefPositions = new List<ShotRef>();
        List<PossibleShotData> possibleShotData = new List<PossibleShotData>();

        int clostestRefPositionIndex = 0;
        float distance = 200;
        for (int i = 0; i < shotTypes.Count; i++)
        {
            float shotBatX = GetShotBatX(shotTypes[i]); // bat position is here
            float ballPosY = zoneController.GetBallHeightAtX(shotBatX); //ball position is here
            Vector2 heightbounds = GetShotHeightBounds(shotTypes[i]);

            if (ballPosY >= heightbounds.x && ballPosY <= heightbounds.y) // Possible Zone found
            {
                PossibleShotData possibleShotDataItem = new PossibleShotData
                {
                    type = shotTypes[i],
                    heightAtShot = ballPosY,
                    lowerBound = heightbounds.x,
                    upperBound = heightbounds.y
                };
                possibleShotData.Add(possibleShotDataItem);
            }
            else    // Find nearest possibility
            {
                // Both edges are compared, and only a strictly smaller distance replaces the best,
                // so ties keep the earlier shot. With bounds 0.487 to 1.5 and a ball at 0.3, the
                // lower edge gives 0.187.
                float upperBoundDistance = Mathf.Abs(ballPosY - heightbounds.y);
                float lowerBoundDistance = Mathf.Abs(ballPosY - heightbounds.x);

                if (lowerBoundDistance < distance)
                {
                    clostestRefPositionIndex = i;
                    distance = lowerBoundDistance;
                }
                if (upperBoundDistance < distance)
                {
                    clostestRefPositionIndex = i;
                    distance = upperBoundDistance;
                }

            }
        }

        if (possibleShotData.Count == 0) // No Possible zone found failover (closest shot)
        {
            PossibleShotData possibleShotDataItem = new PossibleShotData
            {
                type = shotTypes[clostestRefPositionIndex],
                heightAtShot = zoneController.GetBallHeightAtX(GetShotBatX(shotTypes[clostestRefPositionIndex])),

            };
            Vector2 heightbounds = GetShotHeightBounds(shotTypes[clostestRefPositionIndex]);
            possibleShotDataItem.lowerBound = heightbounds.x;
            possibleShotDataItem.upperBound = heightbounds.y;
            possibleShotData.Add(possibleShotDataItem);
        }

        return possibleShotData;
    }

    public float GetTypeNormalizedTime(ShotTypes shotType)
    {
        if (hitNormalizedTable.ContainsKey(shotType))
        {
            return hitNormalizedTable[shotType];
        }
        return 0;
    }

    public void ResetSolver()
    {
        sliding = false;
    }

    public void Reset()
    {
        sliding = false;
    }

    /// <summary>
    /// Returns 0 when the current table lacks the shot, so the height is then read at x = 0.
    /// </summary>
    public float GetShotBatX(ShotTypes shotType)
    {
        if (shotRefTable.ContainsKey(shotType))
        {
            return shotRefTable[shotType].x;
        }

        return 0f;
    }

    /// <summary>
    /// Listed shots get the window 0.487 to 1.5 and unknown ones 0 to 1.5; only the lower edge
    /// depends on the table.
    /// </summary>
    public Vector2 GetShotHeightBounds(ShotTypes shotType)
    {
        Vector2 heightRange = new Vector2(0, 1.5f);
        if (shotRefTable.ContainsKey(shotType))
        {
            heightRange.x = 0.487f;
            heightRange.y = 1.5f;
        }
        return heightRange;

    }



}
