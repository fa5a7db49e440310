/*
 * Runs the pre-match squad screen: the player picks two players into the swap boxes, swaps them
 * between playing eleven and substitutes, then pays the match fee to continue. SquadSelection must
 * be called first, since it supplies the playerManager and playingTeam that the rating, swap and
 * continue paths read. Each swap calls back into SwappingDone, which rewrites the team's eleven,
 * substitutes, bowling and batting lineups from the squad panel and refreshes the rating display.
 * Continuing checks and deducts coins, saves, stores the final lineup, logs analytics and, after a
 * one-second wait, loads the next screen.
 */
using System.Collections;
using System.Collections.Generic;
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class SquadControllerNew : MonoBehaviour, ISquadUser, IBackButtonSubscriber
{
	public GameObject squadPanel;
	public Transform swapPanel;
	public Button continueBtn;

	private SwappableSquadPanelManager squadManager;
	private GameController controller;
	private IPlayerManager playerManager;
	private ITeam playingTeam;

	private SelectedPlayerBox playerBox1;
	private SelectedPlayerBox playerBox2;
	private Button swapButton;
	/// <summary>
	/// Chooses which full box the next tap replaces; starts false, so box 1 goes first.
	/// </summary>
	private bool firstPanelEntry;
	private IAudioController audioController;
	private TeamCaptainWK captainWkInfo;
	public Text matchFee;
	private ITeam gamePlayerTeam;
	private TeamInfoPanel teamInfoPanel;
	private ITeam aiTeam;
	private Fixture nextPlayerFixture;
	public CountryData countryData;
	public Image flagImage;

	private void Awake ()
	{
		controller = GameController.Controller ();
		squadManager = squadPanel.GetComponent<SwappableSquadPanelManager> ();
		// The swap panel's children are expected in order: first box, swap button, second box.
		playerBox1 = swapPanel.GetChild (0).GetComponent<SelectedPlayerBox> ();
		swapButton = swapPanel.GetChild (1).GetComponent<Button> ();
		playerBox2 = swapPanel.GetChild (2).GetComponent<SelectedPlayerBox> ();
		audioController = AudioController.GetAudioController ();
		teamInfoPanel = GetComponent<TeamInfoPanel> ();
		nextPlayerFixture = controller.DataManager.FixtureManager.NextPlayerMatch ();
		captainWkInfo = controller.DataManager.CaptainWkInfo;
	}

	// Use this for initialization
	void Start ()
	{
		UpdateRequiredEnergy ();

		matchFee.text = controller.DataManager.SeasonEconomy.GetMatchFee (controller.DataManager.GamePlayer.LeagueLevel).ToString ();
		gamePlayerTeam = controller.DataManager.TeamManager.getTeam (controller.DataManager.GamePlayer.TeamId);
		flagImage.sprite = countryData.GetCountryFlag (gamePlayerTeam.CountryName);
		swapButton.onClick.AddListener (delegate {
			SwapButtonClicked ();
		});
		continueBtn.onClick.AddListener (delegate {
			ContinueButtonClicked ();
			// Registers this screen for back presses once Continue is tapped, whatever the coin
			// check's outcome.
			BackButtonController.backController.AddSubscriber (this);
		});

		// The opponent is whichever fixture team is not the player's.
		aiTeam = controller.DataManager.TeamManager.getTeam (nextPlayerFixture.Match.HomeTeamId == gamePlayerTeam.TeamId ? nextPlayerFixture.Match.AwayTeamId : nextPlayerFixture.Match.HomeTeamId);

		teamInfoPanel.SetTeamInfo (AiTeamBattingRating (), AiTeamBowlingRating ());
		teamInfoPanel.setPlayerTeamInfo (PlayerTeamBattingRating (gamePlayerTeam.BestEleven), PlayerTeamBowlingRating (gamePlayerTeam.BestEleven));
	}

	/// <summary>
	/// Sums the batting rating of each player in the opponent's best eleven, e.g. eleven players
	/// rated 60 give 660.
	/// </summary>
	private int AiTeamBattingRating ()
	{
		int rating = 0;
		for (int i = 0; i < aiTeam.BestEleven.Count; i++) {
			IPlayer player = GetPlayer (aiTeam.BestEleven [i]);
			rating += player.PlayerSkill.getBattingRating ();
		}
		return rating;
	}

	private int AiTeamBowlingRating ()
	{
		int rating = 0;
		for (int i = 0; i < aiTeam.BestEleven.Count; i++) {
			IPlayer player = GetPlayer (aiTeam.BestEleven [i]);
			rating += player.PlayerSkill.getBowlingRating ();
		}
		return rating;
	}

	private IPlayer GetPlayer (int id)
	{
		return playerManager.getPlayer (id);
	}

	/// <summary>
	/// After 0.1 seconds, plays the coin reverse effect three times, 0.2 seconds apart.
	/// </summary>
	private IEnumerator WaitTime ()
	{
		yield return new WaitForSeconds (0.1f);
		for (int i = 0; i < 3; i++) {
			CurrencyEffect.instance.CoinReverse ();
			yield return new WaitForSeconds (0.2f);
		}
	}

	public void UpdateRequiredEnergy ()
	{
		// Reads the current eleven's ids from the squad panel and asks the player manager for
		// their energy cost.
		List<int> selectedPlayerIds = squadManager.getBestElevenIds ();
		int consumptionRate = playerManager.GetRequireEnergy (selectedPlayerIds);
	}

	private void ContinueButtonClicked ()
	{
		audioController.PlayCommonSound (CommonSounds.PlayMatch);
		controller = GameController.Controller ();
		// Coins equal to the fee are enough, e.g. 500 coins and a 500 fee leave 0.
		if (controller.DataManager.GamePlayer.Inventory.TotalCoin >= controller.DataManager.SeasonEconomy.GetMatchFee (controller.DataManager.GamePlayer.LeagueLevel)) {
			controller.DataManager.GamePlayer.Inventory.TotalCoin -= controller.DataManager.SeasonEconomy.GetMatchFee (controller.DataManager.GamePlayer.LeagueLevel);
			NewHud.GetHud ().UpdateInventoryPanel ();
			GameController.Controller ().DataManager.SaveGamePlayer ();

			SetBestEleven ();
			SetSubstitute ();

			// Disabling the button keeps a second tap from charging the fee again while the scene
			// change waits.
			continueBtn.interactable = false;
			PreMatchAnalytics ();
			StartCoroutine (WaitTillFinish ());
		} else {
			NoResourceNotifier.instance.OutOfCoin (controller.DataManager.SeasonEconomy.GetMatchFee (controller.DataManager.GamePlayer.LeagueLevel));
		}
		// Tutorial steps are marked done whether or not the fee was paid.
		if (controller.DataManager.TutorialController.WillShowThirdMatch ()) {
			controller.DataManager.TutorialController.ThirdMatchShowDone ();
		}
		if (controller.DataManager.TutorialController.WillShowBeforeMerchandise()) {
			controller.DataManager.TutorialController.BeforeMerchandiseDone ();
		}
	}

	private IEnumerator WaitTillFinish ()
	{		
		// Saves once more after the one-second pause; a team with no matches played goes to the
		// versus screen, others to card selection.
		yield return new WaitForSeconds (1.0f);
		controller.DataManager.SaveGamePlayer ();
		if (gamePlayerTeam.NumberOfMatches == 0) {
			controller.GoToVsScreen ();
		} else {
			controller.GoToCardSelection ();
		}
	}

	private void PreMatchAnalytics ()
	{
		RGAnalyticsController.PreMatchData (new MatchStartData () {
			matchNumber = controller.DataManager.FixtureManager.GetCurrentWeek (),
			playerTeam = gamePlayerTeam.Name,
			opponentTeam = aiTeam.Name
		},
			                         controller.DataManager.GamePlayer.Inventory.TotalCoin,
			                         controller.DataManager.SeasonEconomy.GetMatchFee (controller.DataManager.GamePlayer.LeagueLevel));
	}

	private void SetBestEleven ()
	{
		List<IPlayer> players = squadManager.getBestEleven ();

		List<int> ids = new List<int> ();

		for (int i = 0; i < players.Count; i++) {
			ids.Add (players [i].PlayerId);
		}
		// Bowling and batting lineups are rebuilt from the new eleven, so they must follow this
		// assignment.
		playingTeam.BestEleven = ids;
		ITeamSelector teamSelector = controller.DataManager.TeamSelector;
		playingTeam.Bowlers = teamSelector.SelectBowlingLineup (playingTeam);
		playingTeam.BattingLineUp = teamSelector.SelectBattingLineup (playingTeam);
	}

	private void SetSubstitute ()
	{
		List<IPlayer> players = squadManager.getSubstituteList ();

		List<int> ids = new List<int> ();

		for (int i = 0; i < players.Count; i++) {
			ids.Add (players [i].PlayerId);
		}
		playingTeam.Substitute = ids;
	}

	private void SwapButtonClicked ()
	{
		audioController.PlayCommonSound (CommonSounds.Scroll);
		swapButton.interactable = false;
		// Both boxes must hold players here, which UpdateSwapButtonState ensures by enabling the
		// button only then; they are cleared after the swap request.
		squadManager.SwapPlayers (playerBox1.getPlayer ().PlayerId, playerBox2.getPlayer ().PlayerId, this);
		playerBox1.SetPlayerData (null);
		playerBox2.SetPlayerData (null);
		UpdateRequiredEnergy ();
	}

	private void UpdatePlayerTeamRating ()
	{
		List<int> playingEleven = squadManager.getBestElevenIds ();
		teamInfoPanel.setPlayerTeamInfo (PlayerTeamBattingRating (playingEleven), PlayerTeamBowlingRating (playingEleven));
	}

	/// <summary>
	/// Same sum as the opponent totals but over a given id list, so the live eleven from the squad
	/// panel can be rated.
	/// </summary>
	private int PlayerTeamBattingRating (List<int> bestEleven)
	{
		int rating = 0;
		for (int i = 0; i < bestEleven.Count; i++) {
			IPlayer player = GetPlayer (bestEleven [i]);
			rating += player.PlayerSkill.getBattingRating ();
		}
		return rating;
	}

	private int PlayerTeamBowlingRating (List<int> bestEleven)
	{
		int rating = 0;
		for (int i = 0; i < bestEleven.Count; i++) {
			IPlayer player = GetPlayer (bestEleven [i]);
			rating += player.PlayerSkill.getBowlingRating ();
		}
		return rating;
	}

	/// <summary>
	/// Supplies the shared controller, player manager and team; otherTeam is accepted but not
	/// stored here.
	/// </summary>
	internal void SquadSelection (GameController controller, IPlayerManager playerManager, ITeam testTeam, ITeam otherTeam)
	{		
		this.controller = controller;
		this.playerManager = playerManager;
		playingTeam = testTeam;
		// Both squad panels are shown and operable, with this object receiving selection and swap
		// callbacks.
		ConfigSquadPanel config = new ConfigSquadPanel () {
			operateBoth = true,
			showBothPanel = true
		};
		squadManager.SetSquad (playingTeam, this, config);
	}

	public void TabSwitched (SquadPanelType panelType)
	{		
	}

	/// <summary>
	/// Tapping a boxed player clears that box; otherwise the tap fills box 1, then box 2, and once
	/// both are full it replaces box 1 and box 2 in turn, e.g. the third pick replaces box 1 and
	/// the fourth replaces box 2.
	/// </summary>
	public void SelectedPlayerId (int playerId, SquadPanelType panelType)
	{		
		audioController.PlayCommonSound (CommonSounds.ButtonTap);
		if (playerBox1.getPlayer () != null && playerBox1.getPlayer ().PlayerId == playerId) {
			playerBox1.SetPlayerData (null);
			squadManager.DeselectRow (playerId);
		} else if (playerBox2.getPlayer () != null && playerBox2.getPlayer ().PlayerId == playerId) {
			playerBox2.SetPlayerData (null);
			squadManager.DeselectRow (playerId);
		} else if (playerBox1.getPlayer () == null) {
			playerBox1.SetPlayerData (playerManager.getPlayer (playerId));
			squadManager.HighlightRow (playerId, panelType);
		} else if (playerBox2.getPlayer () == null) {
			playerBox2.SetPlayerData (playerManager.getPlayer (playerId));
			squadManager.HighlightRow (playerId, panelType);
		} else {
			if (firstPanelEntry) {
				squadManager.DeselectRow (playerBox2.getPlayer ().PlayerId);
				playerBox2.SetPlayerData (playerManager.getPlayer (playerId));
			} else {
				squadManager.DeselectRow (playerBox1.getPlayer ().PlayerId);
				playerBox1.SetPlayerData (playerManager.getPlayer (playerId));
			}
			squadManager.HighlightRow (playerId, panelType);
			firstPanelEntry = !firstPanelEntry;
		}
		UpdateSwapButtonState ();
	}

	private void UpdateSwapButtonState ()
	{
		if (playerBox1.getPlayer () != null && playerBox2.getPlayer () != null) {
			swapButton.interactable = true;
		} else {
			swapButton.interactable = false;
		}
	}

	private void DecideNewCaptainWkIfNeeded ()
	{
		bool keeperFound = false;
		bool captainFound = false;

		// Each flag latches once any player in the eleven matches, so the scan stops asking after
		// a captain and a keeper are found.
		for (int i = 0; i < playingTeam.BestEleven.Count; i++) {
			if (!keeperFound) {
				keeperFound = captainWkInfo.IsWicketKeeper (playingTeam.TeamId, playingTeam.BestEleven [i]);
			}
			if (!captainFound) {
				captainFound = captainWkInfo.IsCaptain (playingTeam.TeamId, playingTeam.BestEleven [i]);
			}
		}
		Debug.Log ("captain " + captainFound + ", keeper " + keeperFound);
		if (!keeperFound) {
			SetNewKeeper ();
		}
		if (!captainFound) {
			SetNewCaptain ();
		}
	}

	public void SwappingDone (bool interPanel = false)
	{
		SetBestEleven ();
		SetSubstitute ();
		teamInfoPanel.setPlayerTeamInfo (PlayerTeamBattingRating (playingTeam.BestEleven), PlayerTeamBowlingRating (playingTeam.BestEleven));
		// Captain and keeper are rechecked only when interPanel is true; a new one is chosen for
		// whichever role no one in the eleven holds.
		if (interPanel) {
			DecideNewCaptainWkIfNeeded ();
		}
		squadManager.UpdateEntries ();
		UpdateRequiredEnergy ();
	}


	public void SetNewCaptain ()
	{
		captainWkInfo.DecideNewCaptain (playingTeam);
	}

	public void SetNewKeeper ()
	{
		captainWkInfo.DecideNewKeeper (playingTeam);
	}

    public void BackPressed()
    {
        // Back is blocked here and only shows a toast.
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
