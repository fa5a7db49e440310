/*
 * Converts a bowler's type, stamina and accuracy into ball speed and swing limits for user
 * bowling, using separate values for pacers and spinners. Stamina raises the top speed from a
 * weakest ceiling toward the full maximum, and accuracy widens the swing range. GetBallRating
 * gathers the limits, GetBallPhysicalValues rescales them into km/h and degrees for display, and
 * GetBallSpeed picks a speed within them.
 */
using UnityEngine;
using Minigame;

[CreateAssetMenu (fileName = "AssetUserBowlingConfig", menuName = "Balancing/User Bowling Config", order = 1)]
public class UserBowlingConfig : ScriptableObject {

	/// <summary>
	/// These are display scales: a ball at PACER_SPEED_MAX shows as 160 km/h, and the full spinner
	/// swing span maps to 90 degrees.
	/// </summary>
	private const float MAX_SPEED_REPRESENTATION_KM = 160;
	private const float MAX_ANGLE_REPRESENTATION_DEG = 90;

	public float PACER_SWING_MIN = -1.5f;
	public float PACER_SWING_MAX = 1.5f;

	public float SPINNER_SWING_MIN = -4;
	public float SPINNER_SWING_MAX = 4;
	public float SPINNER_SWING_MAX_WEAKEST = 1;
	public float SPINNER_SWING_MIN_WEAKEST = -1;

	public float PACER_SPEED_MIN = 12;
	public float PACER_SPEED_MAX_WEAKEST = 14;
	public float PACER_SPEED_MAX = 16;

	public float SPINNER_SPEED_MIN = 9;
	public float SPINNER_SPEED_MAX_WEAKEST = 11;
	public float SPINNER_SPEED_MAX = 13;

	public UserBallRating GetBallRating(Minigame.Bowler bowler) {
		return new UserBallRating {
			maxSpeed = (bowler.bowlerType == Minigame.BowlerType.PACER ? GetMaxSpeedForPacer (bowler.stamina) : GetMaxSpeedForSpinner (bowler.stamina)),
			minSpeed = (bowler.bowlerType == Minigame.BowlerType.PACER ? PACER_SPEED_MIN : SPINNER_SPEED_MIN),	
			maxSwing = (bowler.bowlerType == Minigame.BowlerType.PACER ? GetMaxSwingPacer (bowler.accuracy) : GetMaxSwingSpinner (bowler.accuracy)),
			minSwing = (bowler.bowlerType == Minigame.BowlerType.PACER ? GetMinSwingPacer (bowler.accuracy) : GetMinSwingSpinner (bowler.accuracy))
		};
	}

	public UserBallPhysicalValues GetBallPhysicalValues(Minigame.Bowler bowler) {
		UserBallRating ballRating = GetBallRating (bowler);

		// With the defaults this gives 90 / (4 - (-4)) = 11.25 degrees per unit of swing, and the
		// spinner span sets that scale for pacers too.
		float degreesPerKMH = (MAX_ANGLE_REPRESENTATION_DEG) / (SPINNER_SWING_MAX - SPINNER_SWING_MIN);

		return new UserBallPhysicalValues {
			speedInKm = ballRating.maxSpeed * MAX_SPEED_REPRESENTATION_KM / PACER_SPEED_MAX,
			swingInDegree = degreesPerKMH * (ballRating.maxSwing - ballRating.minSwing)
		};
	}

	/// <summary>
	/// speedPercentile runs from 0 to 1. For example, a pacer with stamina 50 has a max speed of
	/// 15, so at 0.5 it bowls 12 + 3 * 0.5 = 13.5.
	/// </summary>
	public float GetBallSpeed(Minigame.Bowler bowler, float speedPercentile) {
		float maxSpeed = (bowler.bowlerType == Minigame.BowlerType.PACER ? GetMaxSpeedForPacer (bowler.stamina) : GetMaxSpeedForSpinner (bowler.stamina));
		float minSpeed = (bowler.bowlerType == Minigame.BowlerType.PACER ? PACER_SPEED_MIN : SPINNER_SPEED_MIN);	

		return minSpeed + (maxSpeed - minSpeed) * speedPercentile;
	}

	private float GetMaxSpeedForPacer(float stamina) {
		return PACER_SPEED_MAX_WEAKEST + (PACER_SPEED_MAX - PACER_SPEED_MAX_WEAKEST) * stamina * 0.01f;
	}

	private float GetMaxSpeedForSpinner(float stamina) {
		return SPINNER_SPEED_MAX_WEAKEST + (SPINNER_SPEED_MAX - SPINNER_SPEED_MAX_WEAKEST) * stamina * 0.01f;
	}

	/// <summary>
	/// Pacer swing is zero at accuracy 0 and reaches ±1.5 at 100, so accuracy 50 gives a range of
	/// -0.75 to 0.75.
	/// </summary>
	private float GetMaxSwingPacer(float accuracy) {
		return PACER_SWING_MAX * accuracy * 0.01f;
	}

	private float GetMinSwingPacer(float accuracy) {
		return PACER_SWING_MIN * accuracy * 0.01f;
	}

	/// <summary>
	/// Spinner swing already reaches ±1 at accuracy 0 and grows to ±4 at 100.
	/// </summary>
	private float GetMaxSwingSpinner(float accuracy) {
		return SPINNER_SWING_MAX_WEAKEST + (SPINNER_SWING_MAX - SPINNER_SWING_MAX_WEAKEST) * accuracy * 0.01f;
	}

	private float GetMinSwingSpinner(float accuracy) {
		return SPINNER_SWING_MIN_WEAKEST + (SPINNER_SWING_MIN - SPINNER_SWING_MIN_WEAKEST) * accuracy * 0.01f;
	}

}
