/*
 * Shot parameters passed into PhaseThree.StartPhaseThree: wicket, leave and slog flags, angle,
 * power, meter reading, altitude and timing state.
 */
using UnityEngine;
public struct ShotPhaseInput
{
    public bool isWicketActive;

    public bool leave;

    public bool slog;

    public float angle;

    public float power;

    public float powerMeter;

    public float altitude;

    public BallTimingState timingState;
}
