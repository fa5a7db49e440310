/*
 * A bowling-side team card whose Consume adds its modifier to the match config's
 * opponentSRModifier, stacking on repeated use.
 */
using UnityEngine;
using System;

[System.Serializable]
public class RunLimiter : Card
{
    public RunLimiter()
    {
    }
    public override void Consume()
    {
        GameController.Controller().DataManager.MatchConfig.opponentSRModifier += Modifier;
    }

    public override CardType GetCardType()
    {
        return CardType.TEAM_CARD_BOWLING;
    }
}
