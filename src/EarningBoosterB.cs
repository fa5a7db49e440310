/*
 * Bronze Coin Booster item setup; the three tiers share cost 50 and differ in modifier, here 3.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EarningBoosterB : EarningBooster
{
    public EarningBoosterB()
    {
        name = "Coin Booster Bronze";
        imgPath = string.Empty;

        modifier = 3;
        description = "Increases coins earned by 3%";

        boughtAmount = 0;
        cost = 50;
    }
}
