/*
 * Fills the league-end table with each team's record and highlights the player's team, then moves
 * on to the league ranking after 2.5 seconds. Rows are existing children of teamPanel, matched to
 * teams by index, so the panel needs at least as many children as TeamList has teams.
 */
using CoreData;
using System.Collections.Generic;
using UnityEngine;

public class LeagueEndController : MonoBehaviour
{
    public GameObject teamPanel;
    private GameController controller;

    List<TeamStatRow> teamStatRows;

    void Start()
    {
        teamStatRows = new List<TeamStatRow>();
        controller = GameController.Controller();
        for (int i = 0; i < teamPanel.transform.childCount; i++)
        {
            teamStatRows.Add(teamPanel.transform.GetChild(i).GetComponent<TeamStatRow>());
        }

        List<ITeam> teamList = GameController.Controller().DataManager.TeamManager.TeamList;
        GenerateUI(teamList);

        // Invoke finds the method by its name, so renaming GoToLeagueRankPoint silently breaks
        // this timed move.
        Invoke("GoToLeagueRankPoint", 2.5f);
    }

    void GenerateUI(List<ITeam> teamList)
    {
        int playerTeamId = GameController.Controller().DataManager.GamePlayer.TeamId;

        for (int i = 0; i < teamList.Count; i++)
        {
            ITeam team = teamList[i];
            bool isPlayerTeam = false;
            if (team.TeamId == playerTeamId)
            {
                isPlayerTeam = true;
            }

            teamStatRows[i].gameObject.SetActive(true);
            // Points are two per win, so 7 wins give 14. The last argument is the team's
            // zero-based position in TeamList.
            teamStatRows[i].Init(isPlayerTeam, team.Name,
                 team.NumberOfMatches, team.NumberOfWins, team.NumberOfLoss, 2 * team.NumberOfWins, i);
        }
    }

    private void GoToLeagueRankPoint()
    {
        controller.GoToLeagueRanking();
    }
}
