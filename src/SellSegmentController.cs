/*
 * Lets the player sell a squad member for coins. Awake caches the game player's team and the
 * managers before Start wires the sell and back buttons and has sellTeamController list the team,
 * passing this object along. SelectedPlayerId then fills the card and stores the chosen player and
 * his price in fields that SellPlayer reads. A sale removes the player, refills the eleven,
 * settles the captain and keeper, credits and saves the coins, and then redraws the team.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Selling a player of the team for his price. A squad of eleven sells no one; a player sold from
/// the eleven is replaced there by the first substitute, and a new captain or keeper is chosen when
/// the sold player was one.
/// </summary>
public class SellSegmentController : MonoBehaviour, IBackButtonSubscriber
{
	public SellTeamController sellTeamController;
	public PlayerCardInfo playerCard;
	public Text sellPrice;
	public Button sellButton;

	private GameController controller;
	private ITeam team;
	private IPlayerManager playerManager;
	private IAudioController audioController;
	private IPlayer selectedPlayer;
	private int price;

	void Awake()
	{
		controller = GameController.Controller();
		team = controller.DataManager.TeamManager.getTeam(controller.DataManager.GamePlayer.TeamId);
		playerManager = controller.DataManager.PlayerManager;
		audioController = AudioController.GetAudioController();
	}

	void Start()
	{
		RGAnalyticsController.ClubHouseTabs("SellPlayer");
		sellButton.onClick.AddListener(() => {
			audioController.PlayClubHouseSounds(ClubHouseSounds.PlayerSell);
			SellPlayer();
		});
		// Clearing the listeners first leaves BackPressed as the back button's only action on this
		// screen.
		NewHud.GetHud().BackButton.onClick.RemoveAllListeners();
		NewHud.GetHud().BackButton.onClick.AddListener(() => { BackPressed(); });
		BackButtonController.backController.AddSubscriber(this);
		ShowTeam();
	}

	void ShowTeam()
	{
		sellTeamController.SetTeam(team, this);
		sellTeamController.MainButtonProcess();
	}

	/// <summary>
	/// An id of no player (an empty tab) selects no one: no card, no price, nothing to sell.
	/// </summary>
	public void SelectedPlayerId(int playerId)
	{
		selectedPlayer = playerManager.getPlayer(playerId);
		playerCard.gameObject.SetActive(selectedPlayer != null);
		sellButton.interactable = selectedPlayer != null;
		if (selectedPlayer == null)
		{
			sellPrice.text = string.Empty;
			return;
		}
		price = playerManager.GetSellPrice(selectedPlayer.PlayerSkill, selectedPlayer.Grade);
		// A null user makes taps on the card do nothing, because the card's listener needs a user.
		playerCard.SetPlayerInfo(selectedPlayer, null);
		sellPrice.text = price.ToString();
	}

	void SellPlayer()
	{
		int playerId = selectedPlayer.PlayerId;
		// This is read before the removal, so the check sees the eleven the player was in.
		bool wasInEleven = team.BestEleven.Contains(playerId);
		// When the removal is refused, nothing else changes: no coins are credited and nothing is
		// saved.
		if (!team.RemovePlayer(playerId))
		{
			ToastMessageScript.toast.showToastOnUiThread("A squad needs at least 11 players.");
			return;
		}
		// With no substitutes, the eleven is left as it is. Otherwise, both lineups are rebuilt
		// from the refilled eleven.
		if (wasInEleven && team.Substitute.Count > 0)
		{
			team.BestEleven.Add(team.Substitute[0]);
			team.Substitute.RemoveAt(0);
			team.Bowlers = controller.DataManager.TeamSelector.SelectBowlingLineup(team);
			team.BattingLineUp = controller.DataManager.TeamSelector.SelectBattingLineup(team);
		}
		TeamCaptainWK captainWkInfo = controller.DataManager.CaptainWkInfo;
		if (captainWkInfo.IsCaptain(team.TeamId, playerId))
			captainWkInfo.DecideNewCaptain(team);
		if (captainWkInfo.IsWicketKeeper(team.TeamId, playerId))
			captainWkInfo.DecideNewKeeper(team);

		// The price is the value stored at selection. For example, 1200 coins and a price of 300
		// give 1500, and the analytics call below reads that new balance.
		controller.GetPlayerInventory().TotalCoin += price;
		controller.DataManager.GamePlayer.SeasonStat.EarningReport.AddSellingPlayerEarning(price);
		controller.DataManager.BoardOfDirectors.PlayerSold(price);
		controller.DataManager.AchievementController.PlayerSold();
		controller.DataManager.EventManager.EventCompleted(CoreData.Event.SellPlayer, 1);
		RGAnalyticsController.Sellplayer(selectedPlayer.Name, false, controller.GetPlayerInventory().TotalCoin, price);
		// Saving after all the changes above means the save holds the removal, the new eleven and
		// the coins together.
		controller.DataManager.SaveData();
		NewHud.GetHud().UpdateInventoryPanel();
		ToastMessageScript.toast.showToastOnUiThread(selectedPlayer.Name + " sold for " + price + " coins.");
		ShowTeam();
	}

	public void BackPressed()
	{
		audioController.PlayCommonSound(CommonSounds.BackButton);
		controller.GoToClubHouse();
	}
}
