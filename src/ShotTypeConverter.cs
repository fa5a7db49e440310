/*
 * Maps a shot angle to candidate shot types through fixed half-open angle zones. The zone tests
 * are disjoint, so at most one branch matches and the order of the else-if chain does not change
 * the result. Angles that match no zone, such as -10 or -100, fall to a default branch. Three
 * variants share the zones: a fixed two-slot array, a list of one to three candidates, and a list
 * holding a single type.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShotTypeConverter
{
    public ShotTypeConverter() { }

    /// <summary>
    /// Always returns two entries. A zone with one shot repeats it in both slots, and the glance
    /// and sweep zones keep only the first two of their list candidates.
    /// </summary>
    public ShotTypes[] GetShotTypesInZone(float shotAngle)
    {
        ShotTypes[] shotTypes = new ShotTypes[2];

        if (IsCoverZone(shotAngle))
        {
            shotTypes[0] = ShotTypes.COVER_DRIVE_BACKFOOT;
            shotTypes[1] = ShotTypes.COVER_DRIVE;
        }
        else if (IsStraightZone(shotAngle))
        {
            shotTypes[0] = ShotTypes.STRAIGHT_DRIVE_BACKFOOT;
            shotTypes[1] = ShotTypes.STRAIGHT_DRIVE;
        }
        else if (IsOnDriveZone(shotAngle))
        {
            shotTypes[0] = ShotTypes.ON_DRIVE_BACKFOOT;
            shotTypes[1] = ShotTypes.ON_DRIVE;
        }
        else if (IsGlanceZone(shotAngle))
        {
            shotTypes[0] = ShotTypes.PULL;
            shotTypes[1] = ShotTypes.GLANCE;
        }
        else if (IsSweepZone(shotAngle))
        {
            shotTypes[0] = ShotTypes.PULL;
            shotTypes[1] = ShotTypes.SWEEP;
        }
        else if (IsReverseSweepZone(shotAngle))
        {
            shotTypes[0] = ShotTypes.CUT;
            shotTypes[1] = ShotTypes.REVERSE_SWEEP;
        }
        else if (IsCutZone(shotAngle))
        {
            shotTypes[0] = ShotTypes.BLENDED_OFF_DRIVE;
            shotTypes[1] = ShotTypes.BLENDED_OFF_DRIVE;
        }
        else
        {
            shotTypes[0] = ShotTypes.STRAIGHT_DRIVE_BACKFOOT;
            shotTypes[1] = ShotTypes.STRAIGHT_DRIVE;
        }

        return shotTypes;
    }

    /// <summary>
    /// Glance and sweep zones return the same three types in a different order. If the list goes to
    /// GetPossibleShots, the earlier type wins a tie for nearest edge.
    /// </summary>
    public List<ShotTypes> GetShotTypesListInZone(float shotAngle)
    {
        List<ShotTypes> shotTypes = new List<ShotTypes>();

        if (IsCoverZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.COVER_DRIVE_BACKFOOT);
            shotTypes.Add(ShotTypes.COVER_DRIVE);
        }
        else if (IsStraightZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.STRAIGHT_DRIVE_BACKFOOT);
            shotTypes.Add(ShotTypes.STRAIGHT_DRIVE);
        }
        else if (IsOnDriveZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.ON_DRIVE_BACKFOOT);
            shotTypes.Add(ShotTypes.ON_DRIVE);
        }
        else if (IsGlanceZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.PULL);
            shotTypes.Add(ShotTypes.GLANCE);
            shotTypes.Add(ShotTypes.SWEEP);
        }
        else if (IsSweepZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.PULL);
            shotTypes.Add(ShotTypes.SWEEP);
            shotTypes.Add(ShotTypes.GLANCE);
        }
        else if (IsReverseSweepZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.CUT);
            shotTypes.Add(ShotTypes.REVERSE_SWEEP);
        }
        else if (IsCutZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.BLENDED_OFF_DRIVE);
        }
        else
        {
            shotTypes.Add(ShotTypes.STRAIGHT_DRIVE_BACKFOOT);
            shotTypes.Add(ShotTypes.STRAIGHT_DRIVE);
        }

        return shotTypes;
    }


    /// <summary>
    /// One type per zone. Its default is LONG_ON_STANDING_PERFECT_SIX, not the straight-drive pair
    /// the other two methods fall back to.
    /// </summary>
    public List<ShotTypes> GetPerfectShotTypesListInZone(float shotAngle)
    {
        List<ShotTypes> shotTypes = new List<ShotTypes>();

        if (IsCoverZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.STRAIGHT_DRIVE_LONG_OFF_PERFECT_SIX);
        }
        else if (IsStraightZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.STRAIGHT_DRIVE_PERFECT_SIX);
        }
        else if (IsOnDriveZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.LONG_ON_STANDING_PERFECT_SIX);
        }
        else if (IsGlanceZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.LEG_PERFECT_SIX);
        }
        else if (IsSweepZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.LEG_PERFECT_SIX);
        }
        else if (IsReverseSweepZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.CUT);
        }
        else if (IsCutZone(shotAngle))
        {
            shotTypes.Add(ShotTypes.OFF_PERFECT_SIX);
        }
        else
        {
            shotTypes.Add(ShotTypes.LONG_ON_STANDING_PERFECT_SIX);
        }

        return shotTypes;
    }

    /// <summary>
    /// Strictly greater, so a height of exactly 1.15 is not a bouncer.
    /// </summary>
    bool IsBouncer(float ballHeight)
    {
        float bouncerHeight = 1.15f;
        return ballHeight > bouncerHeight;
    }

    /// <summary>
    /// Each zone includes its lower edge and excludes its upper one, so 80 is straight, not cover.
    /// </summary>
    bool IsCoverZone(float angle)
    {
        return angle >= 20 && angle < 80;
    }

    bool IsStraightZone(float angle)
    {
        return angle >= 80 && angle < 100;
    }

    /// <summary>
    /// Splits the straight zone at 90: [80, 90) here and [90, 100) in IsStraightZoneLongOff.
    /// </summary>
    bool IsStraightZoneLongOn(float angle)
    {
        return angle >= 80 && angle < 90;
    }

    bool IsStraightZoneLongOff(float angle)
    {
        return angle >= 90 && angle < 100;
    }
    bool IsOnDriveZone(float angle)
    {
        return angle >= 100 && angle < 160;
    }

    bool IsGlanceZone(float angle)
    {
        return angle >= 160 && angle < 210;
    }

    bool IsSweepZone(float angle)
    {
        return angle >= 210 && angle < 270;
    }

    /// <summary>
    /// Matches both [270, 340) and [-90, -20), so 300 and -45 both land here.
    /// </summary>
    bool IsReverseSweepZone(float angle)
    {
        return (angle >= 270 && angle < 340) || (angle >= -90 && angle < -20);
    }

    /// <summary>
    /// Matches 340 and above with no upper limit, plus [0, 20). Angles in [-20, 0) fall through to
    /// the default.
    /// </summary>
    bool IsCutZone(float angle)
    {
        return angle >= 340 || (angle >= 0 && angle < 20);
    }

}
