/*
 * Stores layout and tuning values for the cricket minigame as a ScriptableObject asset, created
 * from the Minigame/TransformData asset menu entry. These cover stamp and pitch coordinates,
 * timing thresholds, start poses for bowlers, ball and batsmen on both sides of the wicket, shot
 * reference points, keeper standing distances and wide limits. Components read these values at
 * runtime, and the editor helper can replace the shot list.
 */
using System.Collections.Generic;
using UnityEngine;


[CreateAssetMenu(fileName = "MinigameTransform", menuName = "Minigame/TransformData", order = 1)]
public class MinigameTransform : ScriptableObject
{
    [Header("Stamp Position")]
    public float middleStampZ;

    [Header("Timing Position")]
    public float timingTooEarly;
    public float timingEarly;
    public float timingGood;
    public float timingPerfect;
    public float timingMiss;
    public float timingZoneStart;
    public float timingZoneEnd;


    [Header("Pitch")]
    public float pitchEndX;

    [Header("Bowler and Bal start Position")]
    public Vector3 paceBallPosition;
    public Vector3 paceBowlerPosition;
    public Vector3 spinBallPosition;
    public Vector3 spinBowlerPosition;
    public Quaternion spinBowlerRotation;
    public Quaternion paceBowlerRotation;

    [Header("Round the wicket bowler and ball start position")]
    public Vector3 paceBallPositionRTW;
    public Vector3 paceBowlerPositionRTW;
    public Vector3 spinBallPositionRTW;
    public Vector3 spinBowlerPositionRTW;
    public Quaternion spinBowlerRotationRTW;
    public Quaternion paceBowlerRotationRTW;


    [Header("Batsman Position")]
    public Vector3 strikerStart;
    public Vector3 strikerEnd;
    public Vector3 nonStrikerStart;
    public Vector3 nonStrikerEnd;
    public Quaternion nonStrikerRoatation;

    public Vector3 nonStrikerStartRTW;
    public Vector3 nonStrikerEndRTW;
    public Quaternion nonStrikerRoatationRTW;

    [Header("Shot Refs")]
    public List<ShotRef> shotReferences;

    [Header("Wicket Keeper Distance")]
    public float standingDistanceSpinner;
    public float standingDistancePacer;

    [Header("Wide Region")]
    public float offSideLength;
    public float legSideLength;
}
