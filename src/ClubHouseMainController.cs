using CoreData;
using UnityEngine;

/// <summary>
/// The club house: team management, buying and selling players. Buying is refused while the squad
/// is full, with the notify panel offering to sell a player instead.
/// </summary>
public class ClubHouseMainController : MonoBehaviour, IBackButtonSubscriber, IClubHouse
{
	/// <summary>
	/// The most players a squad holds: the eleven and seven substitutes.
	/// </summary>
	public const int MAX_SQUAD_SIZE = 18;

	private ClubHouseMainUI uiController;
	private GameController controller;
	private ITeam team;
	private IAudioController audioController;

	void Awake()
	{
		uiController = GetComponent<ClubHouseMainUI>();
		controller = GameController.Controller();
		team = controller.DataManager.TeamManager.getTeam(controller.DataManager.GamePlayer.TeamId);
		audioController = AudioController.GetAudioController();
	}

	void Start()
	{
		FirebaseAnalytics.EntryClubHouse(controller.DataManager.ClubHouse.GetLevel().ToString());
		uiController.notifyPanel.SetActive(false);
		ButtonInteraction();
		BackButtonController.backController.AddSubscriber(this);
	}

	void ButtonInteraction()
	{
		NewHud.GetHud().BackButton.onClick.RemoveAllListeners();
		NewHud.GetHud().BackButton.onClick.AddListener(() => { BackPressed(); });

		uiController.teamManagement.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			controller.GoToTeamManagement();
		});
		uiController.buyButton.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			if (team.AllPlayers.Count >= MAX_SQUAD_SIZE)
				uiController.notifyPanel.SetActive(true);
			else
				controller.GoToPlayerBuy();
		});
		uiController.sellButton.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			controller.GoToPlayerSell();
		});
		uiController.notifySellButton.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.ButtonTap);
			controller.GoToPlayerSell();
		});
		uiController.cancelButton.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.BackButton);
			uiController.notifyPanel.SetActive(false);
		});
	}

	/// <summary>
	/// Takes a bought player into the squad as a substitute.
	/// </summary>
	public void ReceiveFromBuySegment(IPlayer player)
	{
		controller.DataManager.PlayerManager.AddPlayer(player);
		team.AddPlayerId(player.PlayerId);
		team.Substitute.Add(player.PlayerId);
		controller.DataManager.SaveData();
	}

	public void BackPressed()
	{
		audioController.PlayCommonSound(CommonSounds.BackButton);
		if (uiController.notifyPanel.activeSelf)
			uiController.notifyPanel.SetActive(false);
		else
			controller.GoToHomeScene();
	}
}
