/*
 * Sets up the silver Team Booster item: modifier 6, cost 50, and a bought count starting at zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TeamBoosterS : TeamBooster
{
    public TeamBoosterS()
    {
        name = "Team Booster Silver";
        imgPath = string.Empty;

        modifier = 6;
        description = "Increases all stats of all team members by 6%";

        boughtAmount = 0;
        cost = 50;
    }
}
