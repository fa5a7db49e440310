/*
 * Maps a team rating onto fielding behaviour by linear interpolation between designer-set min and
 * max values, then bundles the results into a FieldingConfig. Higher ratings raise running speed
 * and lower every miss rate.
 */
using UnityEngine;
using Minigame;

[CreateAssetMenu (fileName = "AssetFieldingBalancing", menuName = "Balancing/Fielding Balance", order = 1)]
public class FieldingBalancing : ScriptableObject {

    public float MIN_FIELDER_RUNNING_SPEED = 5;
    public float MAX_FIELDER_RUNNING_SPEED = 9;

    public float MIN_GROUND_CATCH_MISS = 0.2f;
    public float MAX_GROUND_CATCH_MISS = 0.6f;

    public float MIN_JUMP_CATCH_MISS = 0.3f;
    public float MAX_JUMP_CATCH_MISS = 0.8f;

    public float MIN_DIVE_MISS = 0.2f;
    public float MAX_DIVE_MISS = 0.5f;

    /// <summary>
    /// Rating is read as a percentage: 0 gives the minimum speed and 100 the maximum, so rating 50
    /// gives 5 + 4 * 0.5 = 7. Values outside 0 to 100 are not clamped.
    /// </summary>
    public float GetFielderRunningSpeed(float teamRating) {
        return MIN_FIELDER_RUNNING_SPEED + (MAX_FIELDER_RUNNING_SPEED - MIN_FIELDER_RUNNING_SPEED) * teamRating * 0.01f;
    }

    /// <summary>
    /// Miss rates run from max down to min as rating rises, so with the defaults rating 0 gives 0.6
    /// and rating 100 gives 0.2.
    /// </summary>
    public float GetGroundCatchMissRate(float teamRating) {
        return MAX_GROUND_CATCH_MISS - (MAX_GROUND_CATCH_MISS - MIN_GROUND_CATCH_MISS) * teamRating * 0.01f;
    }

    public float GetJumpCatchMissRate(float teamRating) {
        return MAX_JUMP_CATCH_MISS - (MAX_JUMP_CATCH_MISS - MIN_JUMP_CATCH_MISS) * teamRating * 0.01f;
    }

    float GetDiveMissRate (float teamRating) {
        return MAX_DIVE_MISS - (MAX_DIVE_MISS - MIN_DIVE_MISS) * teamRating * 0.01f;
    }
    
    /// <summary>
    /// Throw speed is fixed at 15 and does not depend on the rating.
    /// </summary>
    public FieldingConfig GetFieldingConfig(float teamRating) {
        return new FieldingConfig {
            runningSpeed = GetFielderRunningSpeed (teamRating),
            groundCatchMissRate = GetGroundCatchMissRate (teamRating),
            jumpCatchMissRate = GetJumpCatchMissRate (teamRating),
            diveMissRate = GetDiveMissRate (teamRating),
            throwSpeed = 15
        };
    }
}
