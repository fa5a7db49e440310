/*
 * Turns a batsman's skill power and the player's shot input into the final shot power, altitude
 * and angle. Skill sets a power ceiling, and the power meter scales between a fixed floor and that
 * ceiling. The shot type and timing state then apply percentage boosts one after another.
 */
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "AssetUserBattingPower", menuName = "Balancing/User Batting Power", order = 1)]
public class MinigameBattingPower : ScriptableObject {

	public float BASE_POWER_MIN = 5;
	public float BASE_POWER_MAX = 8;

	public float MINIMUM_SHOT_POWER = 4;

	public float PERFECT_BOOST = 0.3f;
	public float EARLY_BOOST = -0.2f;
	public float TOO_EARLY_BOOST = -0.4f;

	public float GROUND_SHOT_BOOST = 0.3f;

	public int EARLY_ANGLE_DEVIATION = 10;
	public int TOO_EARLY_ANGLE_DEVIATION = 20;

	public MinigameShotData GetShotPower(int skillPower, Minigame.ShotData shotData) {
		// Skill power is a percentage, so with the defaults skill 50 gives 5 + 3 * 0.5 = 6.5.
		float givenPower = BASE_POWER_MIN + (BASE_POWER_MAX - BASE_POWER_MIN) * skillPower * 0.01f;
		// The meter interpolates from MINIMUM_SHOT_POWER to givenPower, so meter 0.5 with
		// givenPower 6.5 gives 4 + 2.5 * 0.5 = 5.25.
		float achievedPower = MINIMUM_SHOT_POWER + (givenPower - MINIMUM_SHOT_POWER) * shotData.powerMeter;
		float shotAngle = shotData.shotAngle;

		float altitude = 0;
		// Slogs get lift from 0.4 to 1.0 depending on the meter but no power boost. Ground shots
		// stay at altitude 0 and gain 30% power by default.
		if(shotData.isSlog) {
			altitude = 0.4f + 0.6f * shotData.powerMeter;
		} else {
			achievedPower += achievedPower * GROUND_SHOT_BOOST;
		}

		// Timing boosts multiply the already boosted value, so a perfect ground shot at 5.25
		// becomes 5.25 * 1.3 * 1.3 ≈ 8.87.
		if(shotData.timingState == BallTimingState.PERFECT) {
			achievedPower += achievedPower * PERFECT_BOOST;
		} else if(shotData.timingState == BallTimingState.EARLY) {
			achievedPower += achievedPower * EARLY_BOOST;
			// Early timing costs power and scatters the angle by a random offset bounded by the
			// deviation. Timing states other than these three leave power and angle unchanged.
			shotAngle += UnityEngine.Random.Range(EARLY_ANGLE_DEVIATION, -EARLY_ANGLE_DEVIATION);
		} else if(shotData.timingState == BallTimingState.TOO_EARLY) {
			achievedPower += achievedPower * TOO_EARLY_BOOST;
			shotAngle += UnityEngine.Random.Range(TOO_EARLY_ANGLE_DEVIATION, -TOO_EARLY_ANGLE_DEVIATION);
		}

		return new MinigameShotData {
			achievedPower = achievedPower,
			achievedAltitude = altitude,
			achievedShotAngle =	shotAngle
		};
	}
}
