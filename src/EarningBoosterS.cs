/*
 * Silver Coin Booster item setup; the three tiers share cost 50 and differ in modifier, here 6.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EarningBoosterS : EarningBooster
{
    public EarningBoosterS()
    {
        name = "Coin Booster Silver";
        imgPath = string.Empty;

        modifier = 6;
        description = "Increases coins earned by 6%";

        boughtAmount = 0;
        cost = 50;
    }
}
