/*
 * Bronze Shot Strength item setup, with modifier 3, cost 50 and a bought count of zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ShotStrengthB : ShotStrength
{
    public ShotStrengthB()
    {
        name = "Shot Strength Bronze";
        imgPath = string.Empty;

        modifier = 3;
        description = "Increases shot strength by 3%";

        boughtAmount = 0;
        cost = 50;
    }
}
