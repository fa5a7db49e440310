/*
 * Shows the league table. Start sorts the team manager's list by points, collects the TeamStatRow
 * children of infoHolder, and fills one row per team in sorted order while hiding any spare rows.
 * Back, from either the button or the back subscriber, hides the panel and calls
 * AddBackSceneSuscriber.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreData;
using System.Collections.Generic;

public class TeamStandingUI : MonoBehaviour, IBackButtonSubscriber {


	public Text titleText;
	public GameObject teamStatRow;
	public Transform infoHolder;

	public Button backButton;

	GameController controller ;
	List <TeamStatRow> uiRows;

	void Awake () {
		if(backButton != null) {
			backButton.onClick.AddListener( () => {
				gameObject.SetActive(false);
				BackButtonController.backController.AddBackSceneSuscriber();
			});
		}
		controller = GameController.Controller ();
	}

	// Use this for initialization
	void Start () {

		// Sorting first makes each list index the team's zero-based standing, and that index is
		// passed to the row as its ranking.
		GameController.Controller ().DataManager.TeamManager.SortByPoint ();
		var teamList = GameController.Controller ().DataManager.TeamManager.TeamList;
		uiRows = new List <TeamStatRow> ();

		// Rows are read in child order, so the first child shows the leading team.
		for(int i = 0; i < infoHolder.childCount;i++ ){
			uiRows.Add(infoHolder.GetChild(i).GetComponent <TeamStatRow>());
		}

		ProcessData (teamList);
		BackButtonController.backController.AddSubscriber (this);

		titleText.text = "league table " + controller.DataManager.GamePlayer.LeagueLevel;
	}

	void ProcessData (List <ITeam> teamList){
		GenerateUi (teamList);
	} 

	void GenerateUi(List<ITeam> teamList){
		int gamerTeamId = GameController.Controller ().DataManager.GamePlayer.TeamId;

		// There must be at least as many child rows as teams, or uiRows[i] runs past the end of
		// the list.
		for(int i = 0; i < teamList.Count;i++) {
			var team = teamList[i];
			bool isPlayerTeam = false;
			if(team.TeamId == gamerTeamId) {
				isPlayerTeam = true;
			}

			uiRows[i].gameObject.SetActive(true);
			// Points are two per win, so 5 wins show 10 points.
			uiRows[i].Init(isPlayerTeam,team.Name,team.NumberOfMatches,team.NumberOfWins,team.NumberOfLoss,2*team.NumberOfWins,i);
		}

		for(int i = teamList.Count; i < uiRows.Count;i++) {
			uiRows[i].gameObject.SetActive(false);
		}
	}

	public void BackPressed()
	{
		gameObject.SetActive(false);
		BackButtonController.backController.AddBackSceneSuscriber();
	}
}
