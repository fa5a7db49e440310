/*
 * Shows last season's standings for the player's league level, giving each team's league and
 * tournament points and highlighting the player's team. It moves to the world ranking after 3
 * seconds. Rows are existing children of teamPanel, matched to teams by index.
 */
using CoreData;
using System.Collections.Generic;
using UnityEngine;

public class SeasonEndController : MonoBehaviour
{
    public GameObject teamPanel;

    private GameController controller;

    List<SeasonEndRow> teamStatRows;

    // Start is called before the first frame update
    void Start()
    {
        teamStatRows = new List<SeasonEndRow>();
        controller = GameController.Controller();
        for (int i = 0; i < teamPanel.transform.childCount; i++)
        {
            teamStatRows.Add(teamPanel.transform.GetChild(i).GetComponent<SeasonEndRow>());
        }

        // These logs print only counts and have no effect on the table.
        Debug.Log(controller.DataManager.DivisionManager.GetTeamByDivision(LeagueLevel.S1).Count);

        List<IPreTeam> prevTeamList = controller.DataManager.DivisionManager.GetTeamByYearPerformance(controller.DataManager.GamePlayer.LeagueLevel);

        Debug.Log(prevTeamList.Count);

        GenerateUI(prevTeamList);

        // Invoke looks the method up by name. Despite its name, GoToLeagueRankPoint opens the
        // world ranking.
        Invoke("GoToLeagueRankPoint", 3.0f);
    }

    void GenerateUI(List<IPreTeam> teamList)
    {
        int playerTeamId = GameController.Controller().DataManager.GamePlayer.TeamId;

        for (int i = 0; i < teamList.Count; i++)
        {
            IPreTeam team = teamList[i];
            bool flag = false;
            if (team.TeamId == playerTeamId)
            {
                flag = true;
            }

            teamStatRows[i].gameObject.SetActive(true);
            teamStatRows[i].ShowInfo(team, flag);
        }
    }

    private void GoToLeagueRankPoint()
    {
        controller.GoToWorldRanking();
    }
}
