/*
 * ScriptableObject asset that holds balancing arrays for facilities: upgrade cost and time,
 * earnings, success chances, rating limits, PR energy capacity and refill minutes, training limits
 * and tap values, and agent chance and fee. The values are entered in the Unity inspector rather
 * than in code.
 */
using UnityEngine;

/// <summary>
/// Adds this asset type to Unity's Create menu under Balancing, with FacilityBalance as the default
/// file name.
/// </summary>
[CreateAssetMenu(fileName = "FacilityBalance", menuName = "Balancing/FacilityBalance", order = 1)]
public class FacilityBalance : ScriptableObject
{
    //    FACILITY
    public int[] facilityUpgradeCost;
    public int[] facilityUpgradeTime;
    public int[] earningPerLevel;
    public float[] boostSuccessChance;
    public int[] negotiationSuccess;
    public int[] lowerLimit;
    public int[] upperLimit;
    public int[] lowerFacilityRating;
    public int[] upperFacilityRating;

    //PR Facility
    public int[] energyCapacity;
    public float[] minutesToRefilEnergy;

    //Training Facility
    public int[] trainingLimit;
    public int[] maxTrainablePlayer;
    public int[] earningPerTap;
    public float[] tapDuration;

    public float[] agentChance;
    public int[] agentFee;
}
