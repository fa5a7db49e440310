/*
 * A batting-side team card whose Consume adds its modifier to both strikeRateModifier and
 * averageModifier of the match config.
 */
using UnityEngine;
using System;

[System.Serializable]
	public class TeamBooster : Card
	{

		public TeamBooster()
		{
		}

		public override void Consume()
		{
			GameController.Controller().DataManager.MatchConfig.strikeRateModifier += Modifier;
			GameController.Controller().DataManager.MatchConfig.averageModifier += Modifier;
		}

		public override CardType GetCardType()
		{
			return CardType.TEAM_CARD_BATTING;
		}
	}
