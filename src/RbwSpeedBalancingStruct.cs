/*
 * Serializable lower and upper bounds for a running speed.
 */
using System;
using UnityEngine;


[Serializable]
public struct RbwSpeedBalancingStruct
{
    public float MIN_RUNNING_SPEED;
    public float MAX_RUNNING_SPEED;

}
