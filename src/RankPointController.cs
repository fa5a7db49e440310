/*
 * Lists each league team's league points in the existing child rows of teamPanel, taking each team
 * from the division manager by its team id. It moves to the world ranking after 2.5 seconds. Rows
 * are matched to teams by index, and no row is highlighted because ShowInfo always receives false.
 */
using CoreData;
using System.Collections.Generic;
using UnityEngine;

public class RankPointController : MonoBehaviour
{
    public GameObject teamPanel;
    List<RankGainRow> rankRows;
    GameController controller;

    private void Awake()
    {
        controller = GameController.Controller();
    }

    // Start is called before the first frame update
    void Start()
    {
        rankRows = new List<RankGainRow>();
        for(int i = 0; i < teamPanel.transform.childCount; i++)
        {
            rankRows.Add(teamPanel.transform.GetChild(i).GetComponent<RankGainRow>());
        }

        List<ITeam> teams = controller.DataManager.TeamManager.TeamList;
        for(int i = 0; i < teams.Count; i++)
        {
            IPreTeam team = controller.DataManager.DivisionManager.GetTeam(teams[i].TeamId);
            rankRows[i].gameObject.SetActive(true);
            rankRows[i].ShowInfo(team, false);
        }

        // Invoke calls by method name, so this string must match GoToWorldRanking.
        Invoke("GoToWorldRanking", 2.5f);
    }

    private void GoToWorldRanking()
    {
        controller.GoToWorldRanking();
    }
}
