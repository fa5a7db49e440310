/*
 * A currency card whose Consume adds its modifier to the match config's earningModifier, so
 * repeated use stacks.
 */
using UnityEngine;
using System;


	[System.Serializable]
	public class EarningBooster : Card
	{
		public EarningBooster()
		{
		}

		public override void Consume()
		{
			GameController.Controller().DataManager.MatchConfig.earningModifier += Modifier;
		}

		public override CardType GetCardType()
		{
			return CardType.CURRENCY_CARD;
		}

	}
