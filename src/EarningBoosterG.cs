/*
 * Gold Coin Booster item setup; the three tiers share cost 50 and differ in modifier, here 10.
 */
using System;
using UnityEngine;

[System.Serializable]
public class EarningBoosterG : EarningBooster
{
    public EarningBoosterG()
    {
        name = "Coin Booster Gold";
        imgPath = string.Empty;

        modifier = 10;
        description = "Increases coins earned by 10%";

        boughtAmount = 0;
        cost = 50;
    }
}
