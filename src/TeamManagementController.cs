/*
 * Drives the team screen. It loads the player's team into best-eleven and substitute lists and
 * binds them, by index, to pre-built row components under four containers: squad and substitute,
 * each for batting and bowling. Tab buttons pick which container is visible. Row clicks come back
 * through SelectedPlayer, and captain, keeper and name edits call EditDone to redraw. Start must
 * fill the player lists and collect the rows before any Set*Info call.
 */
using UnityEngine;
using CoreData;
using UnityEngine.UI;
using System.Collections.Generic;

public class TeamManagementController : MonoBehaviour, IBackButtonSubscriber
{
	private TeamManagementUI uiController;
	private GameController controller;
	private ITeamManager teamManager;
	private List<IPlayer> mainPlayerList,substitutePlayerList;
	private ITeam team;
	private IPlayerManager playerManager;
	private TeamCaptainWK captainWkInfo;
	public GameObject squadBatsman, subBatsman,squadBowler,subBowler;

	private List<BatsmanInfo> mainTeamBatsman, subTeamBatsman;
	private List<BowlerInfo> mainTeamBowler, subTeamBowler;


	private bool battingOn, mainTeamOn;
	private Sprite selected, deselected;
	IAudioController audioController;

	/// <summary>
	/// This is the list code the rows report: 1 is squad batting, 2 substitute batting, 3 squad
	/// bowling and 4 substitute bowling, as passed in SetBatsmanInfo and SetBowlerInfo.
	/// </summary>
	private int id;
	private IPlayer currentPlayer;
	private BatsmanInfo selBatsManInfo;
	private BowlerInfo selBowlerInfo;
	public EditNameController editName;
	public EditTeamName editTeamName;

	void Awake()
	{
	
		uiController = transform.GetComponent<TeamManagementUI>();
		controller = GameController.Controller();
		mainPlayerList = new List<IPlayer>();
		substitutePlayerList = new List<IPlayer>();
		audioController = AudioController.GetAudioController();
	}

	void Start ( )
	{
		// The selected and deselected looks are read from the buttons' starting images, so the
		// main-team button's starting sprite counts as "selected".
		selected = uiController.mainTeamButton.GetComponent<Image>().sprite;
		deselected = uiController.substituteButton.GetComponent<Image>().sprite;
		teamManager = controller.DataManager.TeamManager;
		team = teamManager.getTeam(controller.DataManager.GamePlayer.TeamId);
		playerManager = controller.DataManager.PlayerManager;
		captainWkInfo = controller.DataManager.CaptainWkInfo;
		RGAnalyticsController.ClubHouseTabs("TeamManagement");
		SetPlayerList();
		ButtonInteraction();
		GrabBatsmanInfo();
		GrabBowlerInfo();
		SetBatsmanInfo();
		SetBowlerInfo();
		// Both flags start true, so the first UpdateUI shows the squad batting container.
		battingOn = mainTeamOn = true;

		UpdateUI();	
		uiController.teamName.text =teamManager.getTeam(controller.DataManager.GamePlayer.TeamId).Name;
		BackButtonController.backController.AddSubscriber(this);
		BackButtonController.backController.AddBackSceneSuscriber();
	}

	public bool IsCaptain(int playerId)
	{
		return captainWkInfo.IsCaptain(team.TeamId, playerId);
	}

	public bool IsWicketKeeper(int playerId)
	{
		return captainWkInfo.IsWicketKeeper(team.TeamId, playerId);
	}

	/// <summary>
	/// EditDone redraws every row so the captain marker moves to the new player.
	/// </summary>
	public void SetCaptain(int playerId){		
		captainWkInfo.SetCaptain(team.TeamId, playerId);
		EditDone();
	}

	public void SetKeeper(int playerId)
	{
		captainWkInfo.SetWicketKeeper(team.TeamId, playerId);
		EditDone();
	}

	private void ButtonInteraction ( )
	{ 
		// Existing HUD back listeners are removed first, so a back press only runs this screen's
		// Back.
		NewHud.GetHud().BackButton.onClick.RemoveAllListeners();
		NewHud.GetHud().BackButton.onClick.AddListener(delegate() {
			Back();
		});

		uiController.bowlingButton.onClick.AddListener(delegate { 
			audioController.PlayCommonSound(CommonSounds.Scroll);
			uiController.bowlerImage.sprite = selected;
			uiController.batsmanImage.sprite = deselected;
			battingOn = false;
			UpdateUI();
		});
		uiController.battingButton.onClick.AddListener(delegate { 
			audioController.PlayCommonSound(CommonSounds.Scroll);
			uiController.batsmanImage.sprite = selected;
			uiController.bowlerImage.sprite = deselected;
			battingOn = true;
			UpdateUI();
		});

		uiController.substituteButton.onClick.AddListener(delegate {
			audioController.PlayCommonSound(CommonSounds.Scroll);
			uiController.substituteImage.sprite = selected;
			uiController.mainTeamImage.sprite = deselected;
			mainTeamOn = false;
			UpdateUI();
		});

		uiController.mainTeamButton.onClick.AddListener(delegate {
			audioController.PlayCommonSound(CommonSounds.Scroll);
			uiController.mainTeamImage.sprite = selected;
			uiController.substituteImage.sprite = deselected;
			mainTeamOn = true;
			UpdateUI();
		});

		uiController.teamEditButton.onClick.AddListener(delegate {
			audioController.PlayCommonSound(CommonSounds.Scroll);
			uiController.teamEditPanel.SetActive(true);
			editTeamName.SetInfo();
			BackButtonController.backController.AddSubscriber(uiController.teamEditPanel.GetComponent<EditTeamName>());
		});
	}

	private void GrabBatsmanInfo()
	{
		mainTeamBatsman = new List<BatsmanInfo>();
		// The loop starts at 1, so the container's first child is skipped; the list keeps the
		// remaining rows in child order.
		for(int i = 1; i < squadBatsman.transform.childCount; i++)
		{
			mainTeamBatsman.Add(squadBatsman.transform.GetChild(i).GetComponent<BatsmanInfo>());
		}

		subTeamBatsman = new List<BatsmanInfo>();
		for(int i = 1; i < subBatsman.transform.childCount; i++)
		{
			subTeamBatsman.Add(subBatsman.transform.GetChild(i).GetComponent<BatsmanInfo>());
		}
	}

	private void GrabBowlerInfo()
	{
		mainTeamBowler = new List<BowlerInfo>();
		for(int i = 1; i < squadBowler.transform.childCount; i++)
		{
			mainTeamBowler.Add(squadBowler.transform.GetChild(i).GetComponent<BowlerInfo>());
		}
		
		subTeamBowler = new List<BowlerInfo>();
		for(int i = 1; i < subBowler.transform.childCount; i++)
		{
			subTeamBowler.Add(subBowler.transform.GetChild(i).GetComponent<BowlerInfo>());
		}
	}

	private void SetBatsmanInfo()
	{
		// Player i goes to row i, so each container needs at least as many rows as its player
		// list. Rows past the player count keep whatever active state they had.
		for(int i =0; i< mainPlayerList.Count; i++)
		{
			mainTeamBatsman[i].gameObject.SetActive(true);
			mainTeamBatsman[i].ShowBattingDetails(mainPlayerList[i],this,1);
		}

		for(int j =0; j< substitutePlayerList.Count; j++)
		{
			subTeamBatsman[j].gameObject.SetActive(true);
			subTeamBatsman[j].ShowBattingDetails(substitutePlayerList[j],this,2);
		}
	}

	private void SetBowlerInfo()
	{
		for(int i =0; i< mainPlayerList.Count; i++)
		{
			mainTeamBowler[i].gameObject.SetActive(true);
			mainTeamBowler[i].ShowBowlingDetails(mainPlayerList[i],this,3);
		}
		
		for(int j =0; j< substitutePlayerList.Count; j++)
		{
			subTeamBowler[j].gameObject.SetActive(true);
			subTeamBowler[j].ShowBowlingDetails(substitutePlayerList[j],this,4);
		}
	}

		
	private void SetPlayerList()
	{

		// The ids are resolved in BestEleven and Substitute order, and that order fixes which row
		// shows each player.
		for(int i =0; i< team.BestEleven.Count; i++)
		{
			mainPlayerList.Add(playerManager.getPlayer(team.BestEleven[i]));
		}

		for(int i =0; i< team.Substitute.Count; i++)
		{
			substitutePlayerList.Add(playerManager.getPlayer(team.Substitute[i]));
		}
	}


	/// <summary>
	/// All four containers are hidden, then one is shown: for example, battingOn false with
	/// mainTeamOn false shows subBowler. After that the highlight resets to the first row of every
	/// list.
	/// </summary>
	private void UpdateUI()
	{
		squadBatsman.SetActive(false);
		squadBowler.SetActive(false);
		subBatsman.SetActive(false);
		subBowler.SetActive(false);


		if(battingOn)
		{
			if(mainTeamOn)
				squadBatsman.SetActive(true);
			else
				subBatsman.SetActive(true);
		}
		else
		{
			if(mainTeamOn)
				squadBowler.SetActive(true);
			else
				subBowler.SetActive(true);						
		}
		SelectAllUpperRow();
	}

	void Back()
	{
		audioController.PlayCommonSound(CommonSounds.BackButton);
		// While the team-management tutorial is pending, back goes to the home scene and marks the
		// tutorial done; otherwise it returns to the club house.
		if(controller.DataManager.TutorialController.WillShowTeamMangementTutorial()){
			controller.GoToHomeScene();
			controller.DataManager.TutorialController.TeamMangementTutorialDone();
		}
		else
			controller.GoToClubHouse();
	}

	internal void SelectedPlayer(IPlayer player, int id, BatsmanInfo batsmanInfo = null, BowlerInfo bowlerInfo = null)
	{
		this.id = id;
		currentPlayer = player;
		selBatsManInfo = batsmanInfo;
		selBowlerInfo = bowlerInfo;
		// Only the list matching id is cleared, and any id other than 1, 2 or 3 is treated as the
		// substitute bowling list.
		if(id == 1)
			DeselectMainTeamBatsman();
		else if(id == 2)
			DeselectSubTeamBatsman();
		else if(id == 3)
			DeselectMainTeamBowler();
		else
			DeselectSubTeamBowler();
	}

	private void DeselectSubTeamBowler()
	{
		// The substitute loops are bounded by the player count, and the squad loops by the row
		// count.
		for(int i =0; i < substitutePlayerList.Count; i++)
		{
			subTeamBowler[i].DeselectRow();
		}
	}

	private void DeselectMainTeamBowler()
	{
		for(int i =0; i < mainTeamBowler.Count; i++)
		{
			mainTeamBowler[i].DeselectRow();
		}
	}

	private void DeselectSubTeamBatsman()
	{
		for(int i =0; i < substitutePlayerList.Count; i++)
		{
			subTeamBatsman[i].DeselectRow();
		}
	}

	private void DeselectMainTeamBatsman()
	{
		for(int i =0; i < mainTeamBatsman.Count; i++)
		{
			mainTeamBatsman[i].DeselectRow();
		}
	}
	
	/// <summary>
	/// Each of the four row lists must contain at least one row.
	/// </summary>
	private void SelectAllUpperRow()
	{
		DeselectMainTeamBatsman();
		DeselectSubTeamBatsman();
		DeselectMainTeamBowler();
		DeselectSubTeamBowler();
		mainTeamBatsman[0].SelectRow();
		subTeamBatsman[0].SelectRow();
		mainTeamBowler[0].SelectRow();
		subTeamBowler[0].SelectRow();
	}

	public void EditPanel(IPlayer player)
	{
		editName.gameObject.SetActive(true);
		editName.SetInfo(player, this);
		BackButtonController.backController.AddSubscriber(editName);
	}

	/// <summary>
	/// Rows are redrawn and all highlights cleared, then the last rows passed to SelectedPlayer are
	/// highlighted again, and the team name is re-read so that renames show.
	/// </summary>
	public void EditDone()
	{
		SetBatsmanInfo();
		SetBowlerInfo();
		DeselectMainTeamBatsman();
		DeselectSubTeamBatsman();
		DeselectMainTeamBowler();
		DeselectSubTeamBowler();
		if(selBatsManInfo != null)
			selBatsManInfo.SelectRow();
		if(selBowlerInfo != null)
			selBowlerInfo.SelectRow();

		uiController.teamName.text =teamManager.getTeam(controller.DataManager.GamePlayer.TeamId).Name;
		Debug.Log(teamManager.getTeam(controller.DataManager.GamePlayer.TeamId).Name);
	}

	public void BackPressed()
	{
		Back();
	}

}
