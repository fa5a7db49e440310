/*
 * Serializable starting setup for one player: name, role, batting and bowling hand and style,
 * swing preference, and default batting, bowling, fielding and keeping values.
 */
using CoreData;
using System;
using UnityEngine;


[Serializable]
public struct PlayerConfig
{
    public string playerName;
    public PlayerType playerType; 
    public PlayerHand playerHand;
    public CoreBatsmanType batsmanType;

    public CoreBowlerType bowlerType;
    public PlayerHand bowlerHand;
    public CoreSwingType swingPreference;
    public int defaultBatting;
    public int defaultBowling;
    public int defaultFielding;
    public int defaultKeeping;

}
