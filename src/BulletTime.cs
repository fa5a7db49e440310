/*
 * A batting card that, when consumed, hands its modifier to the contact booster of
 * CardConsumption.GetInstance().
 */
using UnityEngine;
using System;

[System.Serializable]
	public class BulletTime : Card
	{

		public override void Consume()
		{
			CardConsumption.GetInstance().ConsumeContactBooster(modifier);
		}

		public override CardType GetCardType()
		{
			return CardType.BATTING_CARD;
		}
	}
