/*
 * Sets up the gold Team Booster item: modifier 10, cost 50, and a bought count starting at zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TeamBoosterG : TeamBooster
{
    public TeamBoosterG()
    {
        name = "Team Booster Gold";
        imgPath = string.Empty;

        modifier = 10;
        description = "Increases all stats of all team members by 10%";

        boughtAmount = 0;
        cost = 50;
    }
}
