/*
 * Shot the batsman plays: leave and slog flags, an angle, the timing state at the shot, and
 * whether slide is active.
 */
using UnityEngine;


public struct PlayShotData
{
    public bool leave;

    public float angle;

    public BallTimingState timingAtShot;

    public bool isSlog;

    public bool slideActive;

}
