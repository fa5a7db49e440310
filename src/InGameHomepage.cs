/*
 * Defines serializable quest data that ties a CoreData.Event and a target amount to a reward. It
 * also holds a quest category enum and a reward paired with a probability value.
 */
using CoreData;
using System;
using UnityEngine;

[Serializable]
public struct QuestDef
{
    public string description;
    public int reward;
    public CoreData.Event eventType;
    public int amount;
    public QuestType questType;
}

[Serializable]
public enum QuestType
{
    WIN, UPGRADE, SCORE, TRADE, TRAIN, MATCH,
}

[Serializable]
public struct ResourceItemProbability
{
    public int probabilityValue;
    public int reward;
}
