/*
 * Fills a bowling scorecard row with the player's name and their wickets and runs conceded, so 2
 * wickets for 31 shows "2 - 31". It picks the bowler icon for bowlers and the batsman icon for
 * everyone else.
 */
using UnityEngine;
using CoreData;

public class BowlingSCRow : SCRow
{
    public void ShowInfo(IPlayer player, ScoreCard.BowlingSCEntry entry)
    {
        playerName.text = player.Name;
        score.text = entry.WicketTaken + " - " + entry.RunGiven;
        if (player.isBowler())
        {
            icon.sprite = SpriteManager.spriteManager.BowlerIcon;
        }
        else
        {
            icon.sprite = SpriteManager.spriteManager.BatsmanIcon;
        }
    }
}
