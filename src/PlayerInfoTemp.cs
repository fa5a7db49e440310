/*
 * Player profile data: names for the player, country and team, and a jersey colour held as an r,
 * g, b Trio.
 */
using UnityEngine;
using CoreData;


public struct PlayerInfoTemp
{
    public string playerName;
    public string countryName;
    public string teamName;
    public Trio jerseyColor;
}
