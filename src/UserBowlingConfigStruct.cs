/*
 * Serializable tuning ranges for user bowling, giving swing and speed minimums and maximums for
 * pacers and spinners. Spinner swing also has a weakest-case minimum and maximum, while the speeds
 * have only a weakest-case maximum.
 */
using System;
using UnityEngine;


[Serializable]
public struct UserBowlingConfigStruct
{
    public float PACER_SWING_MIN;
    public float PACER_SWING_MAX;
    public float SPINNER_SWING_MIN;
    public float SPINNER_SWING_MAX;

    public float SPINNER_SWING_MAX_WEAKEST;
    public float SPINNER_SWING_MIN_WEAKEST;

	public float PACER_SPEED_MIN;
	public float PACER_SPEED_MAX_WEAKEST;
	public float PACER_SPEED_MAX;
	public float SPINNER_SPEED_MIN;
	public float SPINNER_SPEED_MAX_WEAKEST;
    public float SPINNER_SPEED_MAX;
}
