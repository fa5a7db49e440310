/*
 * Batting shot identifiers with explicit values from LEAVE at 0 to STRAIGHT_DOWN_THE_WICKET at 25,
 * grouped into basic strokes, perfect drives and sixes, and blended variants.
 */
using UnityEngine;

public enum ShotTypes
{
    //batting minigame Shots
    LEAVE = 0,

    /// <summary>
    /// Each value is set explicitly, so existing numbers stay the same even if members are
    /// reordered.
    /// </summary>
    COVER_DRIVE = 1,
    CUT = 2,
    GLANCE = 3,
    ON_DRIVE = 4,
    PULL = 5,
    STRAIGHT_DRIVE = 6,
    STRAIGHT_DRIVE2 = 7,
    SWEEP = 8,
    REVERSE_SWEEP = 9,
    CUT_BACKFOOT = 10,
    COVER_DRIVE_BACKFOOT = 11,
    ON_DRIVE_BACKFOOT = 12,
    STRAIGHT_DRIVE_BACKFOOT = 13,
    HOOK = 14,

    OFF_DRIVE_HIGH = 15,
    OFF_DRIVE_LOW = 16,
    STRAIGHT_DRIVE_PERFECT = 17,
    OFF_PERFECT_SIX = 18,
    LEG_PERFECT_SIX = 19,
    STRAIGHT_DRIVE_LONG_ON_PERFECT_SIX = 20,
    STRAIGHT_DRIVE_LONG_OFF_PERFECT_SIX = 21,
    STRAIGHT_DRIVE_PERFECT_SIX = 22,
    LONG_ON_STANDING_PERFECT_SIX = 23,

    BLENDED_OFF_DRIVE = 24,

    STRAIGHT_DOWN_THE_WICKET = 25,

}
