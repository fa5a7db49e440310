/*
 * Fills a batting scorecard row with the player's name and their runs, with balls faced in
 * brackets: 34 runs off 20 balls shows 34(20).
 */
using CoreData;
using UnityEngine.UI;
using UnityEngine;

public class BattingSCRow : SCRow
{
    public void ShowInfo(IPlayer player, ScoreCard.BattingSCEntry entry)
    {
        playerName.text = player.Name;
        score.text = entry.RunTaken + "(" + entry.BallFaced + ")";
    }

}
