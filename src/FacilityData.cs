/*
 * Keeps the facility balance tables in static arrays so any code can read them without holding a
 * FacilityBalance instance. SetAllData replaces each array with the matching array from the
 * balance object. Until it runs, every field is a ten-element array of zeros; after it runs, each
 * array's length follows the balance data.
 */
using UnityEngine;

public class FacilityData
{

    public static int[] facilityUpgradeCost = new int[10];
    public static int[] facilityUpgradeTime = new int[10];
    public static int[] earningPerLevel = new int[10];
    public static float[] boostSuccessChance = new float[10];
    public static int[] negotiationSuccess = new int[10];
    public static int[] lowerLimit = new int[10];
    public static int[] upperLimit = new int[10];
    public static int[] lowerFacilityRating = new int[10];
    public static int[] upperFacilityRating = new int[10];
    public static int[] energyCapacity = new int[10];
    public static float[] minutesToRefilEnergy = new float[10];
    public static int[] trainingLimit = new int[10];
    public static int[] maxTrainablePlayer = new int[10];
    public static int[] earningPerTap = new int[10];
    public static float[] tapDuration = new float[10];
    public static float[] agentChance = new float[10];
    public static int[] agentFee = new int[10];

    /// <summary>
    /// Assigns array references rather than copying elements, so these fields and balanceData share
    /// the same arrays, and a later write to an element on either side shows up on both.
    /// </summary>
    public static void SetAllData(FacilityBalance balanceData)
    {
        FacilityData.facilityUpgradeCost = balanceData.facilityUpgradeCost;
        FacilityData.facilityUpgradeTime = balanceData.facilityUpgradeTime;
        //Merchandise
        FacilityData.earningPerLevel = balanceData.earningPerLevel;
        FacilityData.boostSuccessChance = balanceData.boostSuccessChance;
        //Negotiation
        FacilityData.negotiationSuccess = balanceData.negotiationSuccess;
        FacilityData.lowerLimit = balanceData.lowerLimit;
        FacilityData.upperLimit = balanceData.upperLimit;
        FacilityData.lowerFacilityRating = balanceData.lowerFacilityRating;
        FacilityData.upperFacilityRating = balanceData.upperFacilityRating;
        //Stadium
        FacilityData.energyCapacity = balanceData.energyCapacity;
        FacilityData.minutesToRefilEnergy = balanceData.minutesToRefilEnergy;
    
        //Training
        FacilityData.trainingLimit = balanceData.trainingLimit;
        FacilityData.maxTrainablePlayer = balanceData.maxTrainablePlayer;
        //Public Relation - Tap Mechanic
        FacilityData.earningPerTap = balanceData.earningPerTap;
        FacilityData.tapDuration = balanceData.tapDuration;
        //Public Relation - Agent
        FacilityData.agentChance = balanceData.agentChance;
        FacilityData.agentFee = balanceData.agentFee;
    }

}
