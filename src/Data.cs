/*
 * Declares plain data shapes shared across the game: AI delivery parameters, achievement
 * definitions and the events they track, card groups by tier, and balance-tuning structs for
 * batting form, batting timing and AI batsman timing.
 */
using System.Collections.Generic;
using UnityEngine;


public struct AIBowlingData
{
    public Vector2 dropZone;
    public float ballSpeed;
    public float ballSwing;
    public bool isNoBall;
    public bool isCritical;
}
public enum AchEvent
{
    DEFAULT,
    SIX,
    FOUR,
    RUN,
    NON_BOUNDARY_RUN,
    SIX_IN_A_ROW,
    RUN_IN_SINGLE_INNINGS,
    WICKET,
    HATTRICK,
    WINNING_RUN_DIFFERENCE,
    WIN_BY_WICKET,
    FIRST_PARTNERSHIP_DURATION,
    UNBEATEN_IN_SEASON,
    S_CLASS,
    BOUGHT_PLAYER,
    SOLD_PLAYER,
    FACILITY_UPGRADE,
    TOTAL_COIN,
}
[System.Serializable]
public struct Achievement
{
    public string name;
    public int id;
    public string description;
    public Sprite sprite;
    public int reward;
    public AchEvent achEvent;
    public int eventValue;
    public string gpgsId;
    public string appstoreId;
}

public struct AllCards
{
    public List<Card> bronzeCards;
    public List<Card> silverCards;
    public List<Card> goldCards;
}

/// <summary>
/// Serializable so JsonUtility can fill it as a nested field of BalanceData in Loader, which means
/// its field names must match the JSON keys.
/// </summary>
[System.Serializable]
public struct AdjustBattingFormStruct
{
    public int BALL_COUNT;
    public int CONTACT_INCREASE;
    public int BALL_LIMIT;
}
[System.Serializable]
public struct AdjustBattingTimingStruct
{
    public float PERFECT_MIN;
    public float PERFECT_MAX;
    public float GOOD_MIN;
    public float GOOD_MAX;
    public float EARLY_MIN;
    public float EARLY_MAX;
}


[System.Serializable]
public struct AIBatsmanTimingStruct
{
    public int MISS_MIN;
    public int MISS_MAX;
    public int TOO_EARLY_MIN;
    public int TOO_EARLY_MAX;
    public int EARLY_MIN;
    public int EARLY_MAX;
    public int PERFECT_MIN;
    public int PERFECT_MAX;
}
