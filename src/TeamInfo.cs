/*
 * Serializable team definition: full and short names, city, jersey colour, player names and
 * per-player configurations.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct TeamInfo
{
    public string fullName;
    public string shortName;
    public string cityName;
    public Color jerseyColor;
    public List<string> playersName;
    public List<PlayerConfig> playerConfiguration;
}
