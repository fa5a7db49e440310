/*
 * Shows one team's name and league points in a row, tinting both texts with playerColor for the
 * player's team. The tint is never reset.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class RankGainRow : MonoBehaviour
{
    public Text teamName;
    public Text rankPoint;
    public Color playerColor;

    public void ShowInfo(IPreTeam team, bool isPlayerTeam)
    {
        teamName.text = team.Name;
        rankPoint.text = team.PointFromLeague.ToString();

        if (isPlayerTeam)
        {
            teamName.color = playerColor;
            rankPoint.color = playerColor;
        }
    }
}
