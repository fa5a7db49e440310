/*
 * Offsets a bowler's delivery by a random 2D amount whose bounds shrink as accuracy rises.
 * Accuracy 0 allows ±4 on each axis, 75 allows ±1, and 100 allows none.
 */
using UnityEngine;
using Minigame;

[CreateAssetMenu (fileName = "AssetUserBowlingDeviation", menuName = "Balancing/User Bowling Deviation", order = 1)]
public class UserBowlingDeviation : ScriptableObject {

	public float X_DEVIATION = 4;
	public float Y_DEVIATION = 4;

	public Vector2 GetDeviation(Minigame.Bowler bowler) {
		Vector2 deviation = Vector2.zero;
		float maxDeviationX = X_DEVIATION - X_DEVIATION * bowler.accuracy * 0.01f;
		float maxDeviationY = Y_DEVIATION - Y_DEVIATION * bowler.accuracy * 0.01f;
		deviation.x = UnityEngine.Random.Range (-maxDeviationX, maxDeviationX);
		deviation.y = UnityEngine.Random.Range (-maxDeviationY, maxDeviationY);
		return deviation;
	}
}
