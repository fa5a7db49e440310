/*
 * Profile choices for a new player: player name, team name and jersey colour.
 */
using CoreData;
using UnityEngine;

public struct ProfileCreationData
{

    public string playerName;
    public string teamName;
    public Color jerseyColor;
}
