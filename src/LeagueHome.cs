/*
 * Drives the league home screen: it lays out one match box per player fixture, scrolls to and
 * highlights the first unplayed one, and shows the next match's teams, flags and table positions.
 * Awake caches the controller, fixture list, team manager and next fixture, which Start and its
 * helpers then read. Start fills the list, starts the delayed focus coroutine, wires the back,
 * play, ranking and standings buttons, registers with the back-button controller and saves data.
 * Playing hands the next fixture to the game controller for simulation.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class LeagueHome : MonoBehaviour, IBackButtonSubscriber {
	public Transform actionPanel;

	public Transform matchesPanel;

	public Text homeTeamName;
	public Text awayTeamName;

	public Text homeTeamPosition;
	public Text awayTeamPosition;

	public Image homeTeamFlag;
	public Image awayTeamFlag;

	Button nextBtn;

	public ScrollMenu scroller;
	public Button fixtureButton;
	public Button standingButton;
	public GameObject standingPanel;
	public Text stageName;

	private ITeamManager teamManager;
	private IAudioController audioController;

	private List<Fixture> playerFixtures;

	private Fixture nextPlayerFixture;
	GameController controller;
	/// <summary>
	/// Index of the first incomplete fixture; stays 0 if every fixture is completed.
	/// </summary>
	int checkIndex;
	/// <summary>
	/// Item the scroller snaps to; never below 2, set in PopulateMatchListingUI.
	/// </summary>
	int focusIndex = 2;
	private void Awake ()
	{
		audioController = AudioController.GetAudioController ();
		controller = GameController.Controller ();
		// The play button is the action panel's first child.
		nextBtn = actionPanel.GetChild (0).GetComponent<Button> ();

		playerFixtures = controller.DataManager.FixtureManager.GamerFixture;
		teamManager = controller.DataManager.TeamManager;
		nextPlayerFixture = controller.DataManager.FixtureManager.NextPlayerMatch ();
	}

	void GoToHomeScene()
	{
		GameController.Controller().GoToHomeScene();
	}

	// Use this for initialization
	void Start ()
	{
		FirebaseAnalytics.EntryStadium(controller.DataManager.Stadium.GetLevel().ToString());

		PopulateMatchListingUI ();
		StartCoroutine (ManageScene ());
		
		SetNextPlayerMatchUI();

		NewHud.GetHud().BackButton.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.BackButton);
			GoToHomeScene();
		});
		
		nextBtn.onClick.AddListener (delegate {
			ProceedToMatch ();
		});

		fixtureButton.onClick.AddListener(() => {
			audioController.PlayCommonSound (CommonSounds.ButtonTap);
			controller.GoToWorldRanking();
		});

		standingButton.onClick.AddListener(()=> {
			BackButtonController.backController.AddSubscriber(standingPanel.GetComponent<TeamStandingUI>());
			standingPanel.SetActive(true);
		});

		BackButtonController.backController.AddSubscriber(this);
		BackButtonController.backController.AddBackSceneSuscriber();
		controller.DataManager.SaveData();
		stageName.text = controller.DataManager.GamePlayer.LeagueLevel.ToString();
	}

	private IEnumerator ManageScene ()
	{		
		// Waits one second, then focuses the box at checkIndex only if its fixture is still
		// unplayed, so with every fixture done nothing is focused; the action panel is shown
		// either way.
		yield return new WaitForSeconds (1);
		SingleLeagueMatchBox temp = matchesPanel.GetChild (checkIndex).GetComponent<SingleLeagueMatchBox>();
		if (!playerFixtures [checkIndex].Match.IsCompleted) {
			temp.activateFocus ();
		}
		actionPanel.gameObject.SetActive (true);

	}

	private void SetNextPlayerMatchUI ()
	{
		homeTeamName.text = teamManager.getTeam (nextPlayerFixture.Match.HomeTeamId).Name;
		awayTeamName.text = teamManager.getTeam (nextPlayerFixture.Match.AwayTeamId).Name;

		homeTeamFlag.sprite = SpriteManager.spriteManager.GetCountryFlag(teamManager.getTeam (nextPlayerFixture.Match.HomeTeamId).CountryName);
		awayTeamFlag.sprite = SpriteManager.spriteManager.GetCountryFlag (teamManager.getTeam (nextPlayerFixture.Match.AwayTeamId).CountryName);

		// Sorting by points first makes each team's list index its zero-based table position.
		teamManager.SortByPoint ();
		List<ITeam> teams = teamManager.TeamList;
		for (int i = 0; i < teams.Count; i++) {
			if (teams [i].TeamId == nextPlayerFixture.Match.HomeTeamId) {
				homeTeamPosition.text = getPositionText (i);
			}
			if (teams [i].TeamId == nextPlayerFixture.Match.AwayTeamId) {
				awayTeamPosition.text = getPositionText (i);
			}
		}
	}

	private string getPositionText (int pos)
	{
		// Converts a zero-based index to an ordinal label, e.g. 0 gives "1st" and 4 gives "5th".
		pos++;
		if (pos == 1) {
			return "1st";
		} else if (pos == 2) {
			return "2nd";
		} else if (pos == 3) {
			return "3rd";
		} else {
			return pos + "th";
		}
	}

	private void PopulateMatchListingUI ()
	{
		bool noUpdate = false;
		int i = 0;
		// Needs at least as many children in matchesPanel as fixtures. The first unplayed fixture
		// is enlarged and sets checkIndex and focusIndex, e.g. index 1 gives focusIndex 2 while
		// index 5 gives 5.
		for (; i < playerFixtures.Count; i++) {
			SingleLeagueMatchBox matchBox = matchesPanel.GetChild (i).GetComponent<SingleLeagueMatchBox> ();
			matchBox.SetMatchData (playerFixtures [i], teamManager);
			if (!noUpdate && !playerFixtures [i].Match.IsCompleted) {
				matchBox.Scaling ();
				noUpdate = true;
				checkIndex = i;
				focusIndex=i>=2?i:2;
			}

		}
		// Leftover boxes are hidden before the scroller collects its elements, so SetTheElements
		// picks up only the filled boxes.
		for (; i < matchesPanel.childCount; i++) {
			matchesPanel.GetChild(i).gameObject.SetActive(false);
		}
		scroller.SetTheElements();
		scroller.alignElements();
		// SetStartAnimFinished lets the scroller's Update start running; the snap is delayed half
		// a second through Invoke by method name.
		scroller.SetStartAnimFinished();
		Invoke ("SnapToNextMatch", 0.5f);
	}

	void SnapToNextMatch()
	{
		scroller.SnapToItem(focusIndex);
	}

	private void ProceedToMatch()
	{
		audioController.PlayCommonSound (CommonSounds.PlayMatch);

		// Week 1 or earlier also sends a guided-match analytics event.
		if (nextPlayerFixture.WeekNumber <= 1) {
			RGAnalyticsController.GuidedMatchs ("Tap_Play_1");
		}
		controller.SimulatePlayerMatch(nextPlayerFixture);
	}

	public void BackPressed()
	{
		audioController.PlayCommonSound(CommonSounds.BackButton);
		GoToHomeScene();
	}
}
