/*
 * Derives one shared running speed for both batsmen from their power and contact. The four values
 * are averaged into a rating, which is interpolated between the min and max speed.
 */
using UnityEngine;
using Minigame;

[CreateAssetMenu (fileName = "AssetRBWSpeedBalancing", menuName = "Balancing/RBW Speed Balancing", order = 1)]
public class RBWSpeedBalancing : ScriptableObject {

    public float MIN_RUNNING_SPEED = 4;
    public float MAX_RUNNING_SPEED = 5.8f;

    public float GetAverageRunningSpeed(Minigame.Batsman striker, Minigame.Batsman nonStriker) {
        float teamRating = (striker.power + striker.contact + nonStriker.power + nonStriker.contact) / 4;
        // A rating of 0 gives 4 and a rating of 100 gives 5.8.
        return MIN_RUNNING_SPEED + (MAX_RUNNING_SPEED - MIN_RUNNING_SPEED) * teamRating * 0.01f;
    }
}
