/*
 * Fills the season-end world ranking list, scrolls it to the player's team, and closes the season
 * when Next is pressed. Awake fetches the division manager. Start binds each ranked team to a row
 * child of allTeams and collects the row transforms up to the player's row. A coroutine then snaps
 * the scroll view through those rows in turn. The HUD back button returns to the stadium home.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreData;
using UnityEngine.UI;

public class SeasonEndWorldRankingController : MonoBehaviour
{

    public GameObject allTeams;

    private List<WorldRankRow> worldRankRows;

    private GameController controller;

    private IDivisionManager divisionManager;

	public RectTransform contentPanel;
	public RectTransform scrollRect;
	private List<Transform> target;

  	public Button NextButton;

  	private int playerIndex;

    void Awake()
    {
        controller = GameController.Controller();
        divisionManager = controller.DataManager.DivisionManager;
    }


	void Start ()
	{
		worldRankRows = new List<WorldRankRow> ();
		target = new List<Transform> ();
		for (int i = 0; i < allTeams.transform.childCount; i++)
		{
			worldRankRows.Add (allTeams.transform.GetChild (i)
			.GetComponent<WorldRankRow> ());
		}

		List<IPreTeam> worldRankings = divisionManager.GetWorldRankList ();
		for (int i = 0; i < worldRankings.Count; i++)
		{
			// Rows are matched to teams by index, so allTeams needs at least as many children as
			// there are ranked teams. The rank is the 1-based position: index 0 shows rank 1.
			worldRankRows[i].ShowInfo (worldRankings[i], i + 1);
		}

		// target ends with the player's row. If the player's team is not in the ranking, target
		// holds every ranked row and the scroll stops on the last one.
		for (int i = 0; i < worldRankings.Count; i++)
		{
			target.Add (worldRankRows[i].gameObject.transform);
			if (worldRankings[i].TeamId == GameController.Controller ().DataManager.GamePlayer.TeamId)
			{
				break;
			}
		}

		StartCoroutine (SnapToPosition (target));

		NewHud.GetHud().BackButton.onClick.AddListener(() =>
		{
			controller.GoToStadiumHomeNew();
		});

		NextButton.onClick.AddListener (() => {

      FirebaseAnalytics.ReachedSeasonEnd ();
			NextButtonActivity ();
		});

	}

	IEnumerator SnapToPosition (List<Transform> targetPos)
	{
		for (int i = 0; i < targetPos.Count; i++)
		{
			// Sets the content's anchored position to the offset between the content and the
			// target row, both measured in scrollRect's local space, which pulls that row to the
			// view's reference point.
			contentPanel.anchoredPosition = (Vector2) scrollRect.transform.InverseTransformPoint (contentPanel.position)
				- (Vector2) scrollRect.transform.InverseTransformPoint (targetPos[i].position);

			// The 0.05 s pause per row makes the list step through each earlier row rather than
			// jump. With 10 rows the snap takes about half a second.
			yield return new WaitForSeconds (0.05f);
		}

	}

	/// <summary>
	/// Closes the season in order. It finishes the league's tournaments, which draws the next
	/// season's fixtures, writes them to the log and resets the player's team, then moves on to the
	/// board objectives.
	/// </summary>
	private void NextButtonActivity()
	{


    // The league level and TeamId are read from GamePlayer before the team is reset, and the scene
    // change is the last step.
    controller.DataManager.DivisionManager.CompleteTournaments (controller.DataManager.GamePlayer.LeagueLevel);
    controller.DataManager.FixtureManager.DumpFixture();

		int teamId = controller.DataManager.GamePlayer.TeamId;
		ITeam team = controller.DataManager.TeamManager.getTeam (teamId);
		team.Reset();

		controller.GoToBoardObjectiveSeasonEnd();

	  }
}
