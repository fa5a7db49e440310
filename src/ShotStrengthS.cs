/*
 * Silver Shot Strength item setup, with modifier 6, cost 50 and a bought count of zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ShotStrengthS : ShotStrength
{
    public ShotStrengthS()
    {
        name = "Shot Strength Silver";
        imgPath = string.Empty;

        modifier = 6;
        description = "Increases shot strength by 6%";

        boughtAmount = 0;
        cost = 50;
    }
}
