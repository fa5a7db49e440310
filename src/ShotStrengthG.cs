/*
 * Gold Shot Strength item setup, with modifier 10, cost 50 and a bought count of zero.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ShotStrengthG : ShotStrength
{
    public ShotStrengthG()
    {
        name = "Shot Strength Gold";
        imgPath = string.Empty;

        modifier = 10;
        description = "Increases shot strength by 10%";

        boughtAmount = 0;
        cost = 50;
    }
}
