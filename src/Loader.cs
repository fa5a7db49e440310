/*
 * Loads the balanceData text asset from Resources at Start, parses it with JsonUtility into
 * BalanceData, and copies every value onto the balance objects wired into this MonoBehaviour's
 * public fields. BalanceData mirrors the JSON layout: FacilityBalanceData holds lists and the
 * other members hold tuning structs. The copy step turns lists into arrays and moves struct values
 * field by field, because the destination types differ. Because the copy happens in Start,
 * anything that reads these balance objects earlier, such as in Awake, sees the values they held
 * before loading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Parse target for the whole file: each field name is a top-level JSON key, so renaming a field
/// here changes which key JsonUtility reads.
/// </summary>
public class BalanceData
{
    public FacilityBalanceData facilityBalanceData;
    public AdjustBattingFormStruct adjustBattingForm;
    public AdjustBattingTimingStruct adjustBattingTiming;
    public MinigameBattingPowerStruct minigameBattingPower;
    public AIBatsmanTimingStruct aiBatsmanTiming;
    public RbwSpeedBalancingStruct rbwSpeedBalancing;
    public UserBowlingConfigStruct userBowlingConfig;
    public BowlingAiStruct bowlingAI;
    public FieldingBalancingStruct fieldingBalancing;
}
/// <summary>
/// Serializable so JsonUtility fills it as a nested object, reading each list from the JSON array
/// of the same name.
/// </summary>
[Serializable]
public class FacilityBalanceData
{
    public List<int> facilityUpgradeCost;
    public List<int> facilityUpgradeTime;
    public List<int> earningPerLevel;
    public List<float> boostSuccesChance;
    public List<int> energyCapacity;
    public List<float> minutesToRefillEnergy;
    public List<int> trainingLimit;
    public List<int> maxTrainablePlayer;
    public List<int> negotiationSuccess;
    public List<int> lowerLimit;
    public List<int> upperLimit;
    public List<int> lowerFacilityRating;
    public List<int> upperFacilityRating;
    public List<int> earningPerTap;
    public List<float> tapDuration;
    public List<float> agentChance;
    public List<int> agentFee;
    /// <summary>
    /// Every list starts empty rather than null.
    /// </summary>
    public FacilityBalanceData()
    {
        facilityUpgradeCost = new List<int>();
        facilityUpgradeTime = new List<int>();
        earningPerLevel = new List<int>();
        boostSuccesChance = new List<float>();
        energyCapacity = new List<int>();
        minutesToRefillEnergy = new List<float>();
        trainingLimit = new List<int>();
        maxTrainablePlayer = new List<int>();
        negotiationSuccess = new List<int>();
        lowerLimit = new List<int>();
        upperLimit = new List<int>();
        lowerFacilityRating = new List<int>();
        upperFacilityRating = new List<int>();
        earningPerTap = new List<int>();
        tapDuration = new List<float>();
        agentChance = new List<float>();
        agentFee = new List<int>();
    }
}




public class Loader : MonoBehaviour
{
    /// <summary>
    /// Only used between parsing and copying; nothing reads it after Start.
    /// </summary>
    private BalanceData balanceData;

    /// <summary>
    /// Destinations for the loaded values. Nothing in this class assigns them, so each must be set,
    /// for example in the Inspector, before Start runs, or the copy throws.
    /// </summary>
    public FacilityBalance facilityBalance;
    public AdjustBattingForm adjustBattingForm;
    public AdjustBattingTiming adjustBattingTiming;
    public MinigameBattingPower minigameBattingPower;
    public AIBatsmanTiming aiBatsmanTiming;
    public RBWSpeedBalancing rbwSpeedBalancing;
    public UserBowlingConfig userBowlingConfig;
    public BowlingAI bowlingAi;
    public FieldingBalancing fieldingBalancing;
    /// <summary>
    /// Gives balanceData an empty instance early; Start replaces it with the parsed one.
    /// </summary>
    void Awake()
    {
        balanceData = new BalanceData();
    }
    void Start()
    {
        // Expects a TextAsset named balanceData under a Resources folder. If none is found, the
        // cast yields null and reading file.text throws.
        TextAsset file = Resources.Load("balanceData") as TextAsset;
        // JsonUtility matches JSON keys to field names exactly: keys without a matching field are
        // ignored, and fields without a key keep their default values.
        balanceData = JsonUtility.FromJson<BalanceData>(file.text);

        // ToArray copies each list into a new array, so later changes to balanceData do not reach
        // facilityBalance; all 17 lists of FacilityBalanceData are copied.
        facilityBalance.facilityUpgradeCost = balanceData.facilityBalanceData.facilityUpgradeCost.ToArray();
        facilityBalance.facilityUpgradeTime = balanceData.facilityBalanceData.facilityUpgradeTime.ToArray();
        facilityBalance.earningPerLevel = balanceData.facilityBalanceData.earningPerLevel.ToArray();
        // The source and destination spellings differ here, boostSuccesChance into
        // boostSuccessChance, and the JSON key must use the source spelling.
        facilityBalance.boostSuccessChance = balanceData.facilityBalanceData.boostSuccesChance.ToArray();
        facilityBalance.negotiationSuccess = balanceData.facilityBalanceData.negotiationSuccess.ToArray();
        facilityBalance.lowerLimit = balanceData.facilityBalanceData.lowerLimit.ToArray();
        facilityBalance.upperLimit = balanceData.facilityBalanceData.upperLimit.ToArray();
        facilityBalance.lowerFacilityRating = balanceData.facilityBalanceData.lowerFacilityRating.ToArray();
        facilityBalance.upperFacilityRating = balanceData.facilityBalanceData.upperFacilityRating.ToArray();
        facilityBalance.energyCapacity = balanceData.facilityBalanceData.energyCapacity.ToArray();
        // Likewise minutesToRefillEnergy feeds minutesToRefilEnergy, while energyCapacity,
        // trainingLimit and the rest match by name.
        facilityBalance.minutesToRefilEnergy = balanceData.facilityBalanceData.minutesToRefillEnergy.ToArray();
        facilityBalance.trainingLimit = balanceData.facilityBalanceData.trainingLimit.ToArray();
        facilityBalance.maxTrainablePlayer = balanceData.facilityBalanceData.maxTrainablePlayer.ToArray();
        facilityBalance.earningPerTap = balanceData.facilityBalanceData.earningPerTap.ToArray();
        facilityBalance.tapDuration = balanceData.facilityBalanceData.tapDuration.ToArray();
        facilityBalance.agentChance = balanceData.facilityBalanceData.agentChance.ToArray();
        facilityBalance.agentFee = balanceData.facilityBalanceData.agentFee.ToArray();

        // Writes the loaded BALL_LIMIT to the Unity console.
        Debug.Log(balanceData.adjustBattingForm.BALL_LIMIT);
        // Each group below copies a struct field by field into its matching destination. A field
        // added to both a struct and the JSON needs its own line here to take effect.
        adjustBattingForm.BALL_COUNT = balanceData.adjustBattingForm.BALL_COUNT;
        adjustBattingForm.BALL_LIMIT = balanceData.adjustBattingForm.BALL_LIMIT;
        adjustBattingForm.CONTACT_INCREASE = balanceData.adjustBattingForm.CONTACT_INCREASE;

        // All six timing bounds are copied as floats.
        adjustBattingTiming.PERFECT_MIN = balanceData.adjustBattingTiming.PERFECT_MIN;
        adjustBattingTiming.PERFECT_MAX = balanceData.adjustBattingTiming.PERFECT_MAX;
        adjustBattingTiming.GOOD_MIN = balanceData.adjustBattingTiming.GOOD_MIN;
        adjustBattingTiming.GOOD_MAX = balanceData.adjustBattingTiming.GOOD_MAX;
        adjustBattingTiming.EARLY_MIN = balanceData.adjustBattingTiming.EARLY_MIN;
        adjustBattingTiming.EARLY_MAX = balanceData.adjustBattingTiming.EARLY_MAX;

        // Minigame batting power, RBW speed, bowling AI and fielding values are copied the same
        // way, using the field names as they stand in each struct.
        minigameBattingPower.BASE_POWER_MIN = balanceData.minigameBattingPower.BASE_POWER_MIN;
        minigameBattingPower.BASE_POWER_MAX = balanceData.minigameBattingPower.BASE_POWER_MAX;
        minigameBattingPower.MINIMUM_SHOT_POWER = balanceData.minigameBattingPower.MINIMUM_SHOT_POWER;
        minigameBattingPower.PERFECT_BOOST = balanceData.minigameBattingPower.PERFECT_BOOST;
        minigameBattingPower.EARLY_BOOST = balanceData.minigameBattingPower.EARLY_BOOST;
        minigameBattingPower.TOO_EARLY_BOOST = balanceData.minigameBattingPower.TOO_EARLY_BOOST;
        minigameBattingPower.GROUND_SHOT_BOOST = balanceData.minigameBattingPower.GROUND_SHOT_BOOST;
        minigameBattingPower.EARLY_ANGLE_DEVIATION = balanceData.minigameBattingPower.EARLY_ANGLE_DEVIATION;
        minigameBattingPower.TOO_EARLY_ANGLE_DEVIATION = balanceData.minigameBattingPower.TOO_EARLY_ANGLE_DEVIATION;

        // All eight AI batsman timing bounds are copied.
        aiBatsmanTiming.MISS_MIN = balanceData.aiBatsmanTiming.MISS_MIN;
        aiBatsmanTiming.MISS_MAX = balanceData.aiBatsmanTiming.MISS_MAX;
        aiBatsmanTiming.TOO_EARLY_MIN = balanceData.aiBatsmanTiming.TOO_EARLY_MIN;
        aiBatsmanTiming.TOO_EARLY_MAX = balanceData.aiBatsmanTiming.TOO_EARLY_MAX;
        aiBatsmanTiming.EARLY_MIN = balanceData.aiBatsmanTiming.EARLY_MIN;
        aiBatsmanTiming.EARLY_MAX = balanceData.aiBatsmanTiming.EARLY_MAX;
        aiBatsmanTiming.PERFECT_MIN = balanceData.aiBatsmanTiming.PERFECT_MIN;
        aiBatsmanTiming.PERFECT_MAX = balanceData.aiBatsmanTiming.PERFECT_MAX;

        rbwSpeedBalancing.MIN_RUNNING_SPEED = balanceData.rbwSpeedBalancing.MIN_RUNNING_SPEED;
        rbwSpeedBalancing.MAX_RUNNING_SPEED = balanceData.rbwSpeedBalancing.MAX_RUNNING_SPEED;

        // The pacer and spinner speed and swing ranges, including the _WEAKEST variants, are
        // copied one to one.
        userBowlingConfig.PACER_SWING_MIN = balanceData.userBowlingConfig.PACER_SWING_MIN;
        userBowlingConfig.PACER_SWING_MAX = balanceData.userBowlingConfig.PACER_SWING_MAX;
        userBowlingConfig.SPINNER_SWING_MIN = balanceData.userBowlingConfig.SPINNER_SWING_MIN;
        userBowlingConfig.SPINNER_SWING_MAX = balanceData.userBowlingConfig.SPINNER_SWING_MAX;
        userBowlingConfig.SPINNER_SWING_MAX_WEAKEST = balanceData.userBowlingConfig.SPINNER_SWING_MAX_WEAKEST;
        userBowlingConfig.SPINNER_SWING_MIN_WEAKEST = balanceData.userBowlingConfig.SPINNER_SWING_MIN_WEAKEST;
        userBowlingConfig.PACER_SPEED_MIN = balanceData.userBowlingConfig.PACER_SPEED_MIN;
        userBowlingConfig.PACER_SPEED_MAX_WEAKEST = balanceData.userBowlingConfig.PACER_SPEED_MAX_WEAKEST;
        userBowlingConfig.PACER_SPEED_MAX = balanceData.userBowlingConfig.PACER_SPEED_MAX;
        userBowlingConfig.SPINNER_SPEED_MIN = balanceData.userBowlingConfig.SPINNER_SPEED_MIN;
        userBowlingConfig.SPINNER_SPEED_MAX_WEAKEST = balanceData.userBowlingConfig.SPINNER_SPEED_MAX_WEAKEST;
        userBowlingConfig.SPINNER_SPEED_MAX = balanceData.userBowlingConfig.SPINNER_SPEED_MAX;

        bowlingAi.MAX_LENGTH_PACER = balanceData.bowlingAI.MAX_LENGTH_PACER;
        bowlingAi.MAX_LENGTH_SPINNER = balanceData.bowlingAI.MAX_LENGTH_SPINNER;
        bowlingAi.MAX_LINE = balanceData.bowlingAI.MAX_LINE;
        bowlingAi.MAX_SPEED_PACER = balanceData.bowlingAI.MAX_SPEED_PACER;
        bowlingAi.MAX_SPEED_SPINNER = balanceData.bowlingAI.MAX_SPEED_SPINNER;
        bowlingAi.MIN_SPEED_PACER = balanceData.bowlingAI.MIN_SPEED_PACER;
        bowlingAi.MIN_SPEED_SPINNER = balanceData.bowlingAI.MIN_SPEED_SPINNER;
        bowlingAi.MAX_SWING_PACER = balanceData.bowlingAI.MAX_SWING_PACER;
        bowlingAi.MIN_SWING_PACER = balanceData.bowlingAI.MIN_SWING_PACER;
        bowlingAi.MAX_SWING_SPINNER = balanceData.bowlingAI.MAX_SWING_SPINNER;
        bowlingAi.MIN_SWING_SPINNER = balanceData.bowlingAI.MIN_SWING_SPINNER;
        bowlingAi.MIN_BALL_COUNT_TO_CRITICAL = balanceData.bowlingAI.MIN_BALL_COUNT_TO_CRITICAL;
        bowlingAi.CRITICAL_SPEED_BOOST_PERCENTILE = balanceData.bowlingAI.CRITICAL_SPEED_BOOST_PERCENTILE;
        bowlingAi.CRITICAL_SPEED_BOOST = balanceData.bowlingAI.CRITICAL_SPEED_BOOST;
        bowlingAi.CRITICAL_YORKER_PERCENTILE = balanceData.bowlingAI.CRITICAL_YORKER_PERCENTILE;

        // Last group: Start ends once the fielding values are set, and no event or flag signals
        // that loading has finished.
        fieldingBalancing.MIN_FIELDER_RUNNING_SPEED = balanceData.fieldingBalancing.MIN_FIELDER_RUNNING_SPEED;
        fieldingBalancing.MAX_FIELDER_RUNNING_SPEED = balanceData.fieldingBalancing.MAX_FIELDER_RUNNING_SPEED;
        fieldingBalancing.MIN_GROUND_CATCH_MISS = balanceData.fieldingBalancing.MIN_GROUND_CATCH_MISS;
        fieldingBalancing.MAX_GROUND_CATCH_MISS = balanceData.fieldingBalancing.MAX_GROUND_CATCH_MISS;
        fieldingBalancing.MIN_JUMP_CATCH_MISS = balanceData.fieldingBalancing.MIN_JUMP_CATCH_MISS;
        fieldingBalancing.MAX_JUMP_CATCH_MISS = balanceData.fieldingBalancing.MAX_JUMP_CATCH_MISS;
        fieldingBalancing.MIN_DIVE_MISS = balanceData.fieldingBalancing.MIN_DIVE_MISS;
        fieldingBalancing.MAX_DIVE_MISS = balanceData.fieldingBalancing.MAX_DIVE_MISS;
    }
}
