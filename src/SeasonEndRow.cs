/*
 * Shows a team's name, league points and tournament points in one row, turning all three texts
 * yellow when flag is true. The color is never reset.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class SeasonEndRow : MonoBehaviour
{
    public Text teamName;
    public Text pointFromLeague;
    public Text pointFromTournament;

    public void ShowInfo(IPreTeam team, bool flag)
    {
        teamName.text = team.Name; 
        pointFromLeague.text = team.PointFromLeague.ToString();
        pointFromTournament.text = team.PointFromTournament.ToString();

        if (flag)
        {
            teamName.color = Color.yellow;
            pointFromLeague.color = Color.yellow;
            pointFromTournament.color = Color.yellow;
        }
    }
}
