/*
 * Speed in km and swing in degrees for a delivery, plus minimum and maximum ranges for each.
 */
using UnityEngine;


public struct UserBallPhysicalValues
{
    public float speedInKm;
    public float swingInDegree;
}

public struct UserBallRating
{
    public float maxSpeed;

    public float minSpeed;

    public float maxSwing;

    public float minSwing;
}
