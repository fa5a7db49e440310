/*
 * Candidate shot type for a given ball height, with a lower and an upper bound.
 */
using UnityEngine;

public struct PossibleShotData
{
    public ShotTypes type;

    public float heightAtShot;

    public float lowerBound;
    public float upperBound;

}
