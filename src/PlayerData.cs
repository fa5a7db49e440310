/*
 * Holds a JSON snapshot of the player's counters as strings, plus one PlayerStat per squad member.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class PlayerData
{
    public string matchWon;
    public string matchLost;
    public string pechanium;
    public string energy;
    public string coin;
    public List<PlayerStat> playerList;
}
