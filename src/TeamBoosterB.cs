/*
 * Sets up the bronze Team Booster item: modifier 3, cost 50, and a bought count starting at zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TeamBoosterB : TeamBooster
{
    public TeamBoosterB()
    {
        name = "Team Booster Bronze";
        imgPath = string.Empty;

        modifier = 3;
        description = "Increases all stats of all team members by 3%";

        boughtAmount = 0;
        cost = 50;
    }
}
