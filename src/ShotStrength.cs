/*
 * A batting card that, when consumed, hands its modifier to the power booster of
 * CardConsumption.GetInstance().
 */
using UnityEngine;
using System;

[System.Serializable]
	public class ShotStrength : Card
	{
		public ShotStrength()
		{
		}

		public override void Consume()
		{
			CardConsumption.GetInstance().ConsumePowerBooster(modifier);
		}

		public override CardType GetCardType()
		{
			return CardType.BATTING_CARD;
		}
	}
