/*
 * A bowling card that, when consumed, hands its modifier to the accuracy booster of
 * CardConsumption.GetInstance().
 */
using UnityEngine;
using System;

[System.Serializable]
public class WicketHunter : Card
{
    public WicketHunter()
    {
    }
    public override void Consume()
    {
        CardConsumption.GetInstance().ConsumeAccuracyBooster(modifier);
    }

    public override CardType GetCardType()
    {
        return CardType.BOWLING_CARD;
    }
}
