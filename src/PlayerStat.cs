/*
 * Serializable player summary in which the id, both ratings and the name are all held as strings.
 */
using System;
using UnityEngine;


[Serializable]
public struct PlayerStat
{
    public string playerId;
    public string battingRating;
    public string bowlingRating;
    public string playerName;
}
