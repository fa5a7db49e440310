/*
 * Result of a delivery quality meter: a no-ball flag, a perfect flag and a speed percentile.
 */
using UnityEngine;


public struct QualityMeterOutput
{
    public bool isNoBall;
    public bool isPerfect;

    public float speedPercentile;
}
