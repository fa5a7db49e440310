/*
 * Settings for moving around a target Transform: radius, angular speed, start angle, two offsets,
 * move speed and vertical velocity.
 */
using UnityEngine;


public struct RotateAroundConfig
{
    public Transform playerTransform;
    public float radius;
    public float angularSpeed;
    public float initialAngle;

    public Vector3 offset;
    public Vector3 positionOffset;

    public float moveSpeed;
    public float yVelocity;
}
