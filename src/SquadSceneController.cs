/*
 * Sets up the squad scene: Start finds the player's team and its next opponent, hands both to the
 * squad controller, unloads assets, and routes both the device back key and the HUD back button to
 * the stadium home screen.
 */
using CoreData;
using UnityEngine;
using UnityEngine.Events;

public class SquadSceneController : MonoBehaviour,IBackButtonSubscriber {
	private SquadControllerNew squadController;
	private IAudioController audioController;
	private GameController controller;

	private void Awake ()
	{
		squadController = GetComponent<SquadControllerNew> ();
		audioController = AudioController.GetAudioController ();
		controller = GameController.Controller ();
	}

	// Use this for initialization
	void Start ()
	{
		IPlayerManager playerManager = controller.DataManager.PlayerManager;
		ITeamManager teamManager = controller.DataManager.TeamManager;
		ITeam playingTeam = teamManager.getTeam (controller.DataManager.GamePlayer.TeamId);
		int otherTeamId;
		// The opponent is the fixture's other side, whether the player is home or away.
		if (controller.NextPlayerFixture.Match.HomeTeamId == playingTeam.TeamId) {
			otherTeamId = controller.NextPlayerFixture.Match.AwayTeamId;
		}
		else {
			otherTeamId = controller.NextPlayerFixture.Match.HomeTeamId;
		}
		ITeam otherTeam = teamManager.getTeam (otherTeamId);
		squadController.SquadSelection (controller, playerManager, playingTeam, otherTeam);
		controller.UnloadAssets ();
		
		BackButtonController.backController.AddSubscriber (this);
		BackButtonController.backController.AddBackSceneSuscriber ();
		NewHud.GetHud ().BackButton.onClick.AddListener (() => {
			audioController.PlayCommonSound (CommonSounds.BackButton);
			controller.GoToStadiumHomeNew ();
		});
	}

	public void BackPressed()
	{
		audioController.PlayCommonSound (CommonSounds.BackButton);
		controller.GoToStadiumHomeNew();
	}
}
