/*
 * Scene controller for training. Awake caches the managers and the player's team. Start logs entry
 * with the facility level, registers for back presses and keeps the screen awake. A back press
 * goes home when the entry panel is visible; otherwise it reopens the entry at its root panel.
 */
using UnityEngine;
using CoreData;

public class TrainingControllers : MonoBehaviour,IBackButtonSubscriber {

	public GameObject squadPanel;

	public TrainingEntryController trainingEntry;



	GameController controller;
	ITeamManager teamManager;
	ITeam myTeam;
	IPlayerManager playerManager;
	GamePlayer gamePlayer;
	public TrainingState trainingState;
	IAudioController audioController;

	void Awake () 
	{
		
		controller = GameController.Controller ();
		teamManager = controller.DataManager.TeamManager;
		gamePlayer = controller.DataManager.GamePlayer;
		myTeam = teamManager.getTeam (gamePlayer.TeamId);
		playerManager = controller.DataManager.PlayerManager;
		audioController = AudioController.GetAudioController ();
	}


	void Start()
	{
		FirebaseAnalytics.EntryTraining (controller.DataManager.TrainingFacility.GetLevel ().ToString ());
		BackButtonController.backController.AddSubscriber (this);
		BackButtonController.backController.AddBackSceneSuscriber ();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// Resolves the id through the player manager and hands the player to the state view.
	/// </summary>
	public void SelectedPlayerId(int playerId)
	{
		IPlayer player = playerManager.getPlayer (playerId);
		trainingState.SetPlayer (player);
	
	}

	public void BackPressed()
	{
		GameController.Controller ().DataManager.IsTrainingNotify = false;
		// Two-step back: a press inside a sub-panel first returns to the entry, and only a press
		// on the entry leaves the scene.
		if (trainingEntry.gameObject.activeInHierarchy) 
		{
			audioController.PlayCommonSound(CommonSounds.BackButton);
			controller.GoToHomeScene ();

		} 
		else {
			trainingEntry.gameObject.SetActive (true);
			trainingEntry.ReturnToRootPanel ();
		
		}

	}






}
