/*
 * Holds batting power tuning values as a menu-created asset. Its fields mirror those of
 * MinigameBattingPower, but this class has no defaults or methods.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "AssetBattingPower", menuName = "Balancing/BattingPower", order = 1)]
public class AssetBattingPower : ScriptableObject {

	public float BASE_POWER_MIN;
	public float BASE_POWER_MAX;

	public float MINIMUM_SHOT_POWER;

	public float PERFECT_BOOST;
	public float EARLY_BOOST;
	public float TOO_EARLY_BOOST;

	public float GROUND_SHOT_BOOST;

	public int EARLY_ANGLE_DEVIATION;
	public int TOO_EARLY_ANGLE_DEVIATION;
}
