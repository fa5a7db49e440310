/*
 * Serializable reference for a shot type: a position, a normalized hit time and height bounds.
 */
using System;
using UnityEngine;


[Serializable]
public struct ShotRef
{
    public ShotTypes shotType;

    public Vector3 refPosition;

    public float hitNormalizedTime;

    public Vector2 heightBounds;

}
