/*
 * A bowling card that, when consumed, hands its modifier to the stamina booster of
 * CardConsumption.GetInstance().
 */
using UnityEngine;
using System;

[System.Serializable]
public class PerfectBall : Card
{
    public PerfectBall()
    {
    }

    public override void Consume()
    {
        CardConsumption.GetInstance().ConsumeStaminaBooster(modifier);
    }

    public override CardType GetCardType()
    {
        return CardType.BOWLING_CARD;
    }
}
