/*
 * Builds the season-start screen for the player's league level: the division's teams, the
 * season-end cup rewards, the per-match fee, and the league level shown as the season number.
 * Awake loads the team list so that Start can fill one TeamDetails child per team and hide the
 * spare children. Start also populates the board's new-season objectives for the player's year. It
 * registers for back-key presses, which only show a toast.
 */
using System.Collections.Generic;
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class SeasonStartController : MonoBehaviour, IBackButtonSubscriber
{
	private GameController controller;
	private IDivisionManager divisionManager;
	private SeasonEconomy seasonEconomy;

	private List<IPreTeam> teamList;
	private List<TeamDetails> teamDetailsList;

	public GameObject teamHolder;

	public Text perMatchFee;

	public Button continueButton;

	public GameObject cupHolder;

	private List<CupInfo> cupList;

	public Button backButton;

	public Text seasonNumber;

	private IAudioController audioController;

	void Awake ()
	{
		controller = GameController.Controller ();
		audioController = AudioController.GetAudioController ();
		divisionManager = controller.DataManager.DivisionManager;
		seasonEconomy = controller.DataManager.SeasonEconomy;
		teamList = divisionManager.GetTeamByDivision (controller.DataManager.GamePlayer.LeagueLevel);
		teamDetailsList = new List<TeamDetails> ();
	}

	void Start ()
	{
		SetTeamInfo ();
		SetCupInfo ();
		perMatchFee.text = seasonEconomy.GetMatchFee (controller.DataManager.GamePlayer.LeagueLevel).ToString ();

		continueButton.onClick.AddListener (() =>
		{
			audioController.PlayCommonSound (CommonSounds.ButtonTap);
			controller.GoToBoardObjectiveSeasonStart ();
		});

		backButton.onClick.AddListener (() =>
		{
			controller.GoToHomeScene ();
		});

		seasonNumber.text = controller.DataManager.GamePlayer.LeagueLevel.ToString ();

		controller.DataManager.BoardOfDirectors.PopulateNewSeasonObjectives (controller.DataManager.GamePlayer.Year);

		BackButtonController.backController.AddSubscriber (this);
        RGAnalyticsController.GuidedMatchs("Season_Start_Rewards_Screen;Continue;;;;;;;;;");
	}

	void SetTeamInfo ()
	{
		int i = 0;
		for (; i < teamList.Count; i++)
		{
			// teamHolder must have at least teamList.Count children, or GetChild fails for the
			// extra teams.
			teamDetailsList.Add (teamHolder.transform.GetChild (i).GetComponent<TeamDetails> ());
			teamDetailsList[i].SetInfo (teamList[i]);
		}

		// i carries on from the first loop, so the children from teamList.Count up to childCount
		// are hidden. For example, with 8 teams and 10 children, children 8 and 9 are turned off.
		for (int j = teamHolder.transform.childCount; i < j; i++)
		{
			teamHolder.transform.GetChild (i).gameObject.SetActive (false);
		}
	}

	void SetCupInfo ()
	{
		cupList = new List<CupInfo> ();
		for (int i = 0; i < cupHolder.transform.childCount; i++)
		{
			cupList.Add (cupHolder.transform.GetChild (i).GetComponent<CupInfo> ());
			// The reward list is fetched again for each cup and indexed by child position, so it
			// needs at least as many entries as cupHolder has children. Child 0 gets reward 0.
			cupList[i].SetInfo (seasonEconomy.GetSeasonEndReward (controller.DataManager.GamePlayer.LeagueLevel)[i]);
		}
	}


    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
