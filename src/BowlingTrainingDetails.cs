/*
 * Drives the bowling-training detail panel for one player. ShowTrainingDetails stores the player
 * and the batting flag, refreshes the panel and rebinds its four buttons. The panel's timer is
 * kept in the central timer under "Bowling" plus the player id: TrainPlayer creates and registers
 * it after taking coins, and reopening a player who is already training looks the existing one up.
 * Update polls that timer each frame. When it is done, after an instant purchase, or after a
 * finished video, TrainingCompleted hands the player to the completion panel and hides this one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreData;

/// <summary>
/// Implements the video-user callback through VideoCompleted and the back-button callback through
/// BackPressed, so both external flows can end training or close the panel.
/// </summary>
public class BowlingTrainingDetails : MonoBehaviour,IVideoUser,IBackButtonSubscriber
{
	public TrainingState trainingState;
	public TrainingCompleted completeTraining;
	public PlayerCardInfo playerCard;

	/// <summary>
	/// Found by child index in Awake rather than assigned in the inspector.
	/// </summary>
	private Button closeButton,trainButton,instantButton;
	public Text runningTimer,staticTimer,trainingCost,instantCost,currentRating;


	public Image logo; 
	public Sprite bowler;

	public Text headLine,trainingLabelTxt,facilityLvlSkillLimit,playerClassSkillLimit,warningText;
	IPlayer player;
	ICentralTimer centralTimer;
	ITimerSubscriber timerSubscriber;
	IAudioController audioController;
	GamePlayer gamePlayer;
	/// <summary>
	/// Stored and forwarded unchanged to the completion panel. The texts, costs and timer key this
	/// panel uses are always the bowling ones.
	/// </summary>
	bool isBatting;
	public GameObject mainTeam,substitute;
	/// <summary>
	/// Filled once in Start from the rows under mainTeam and then under substitute, so main-team
	/// rows come first.
	/// </summary>
	List<TrainingInfoRow> rowInfos;
	TrainingInfo currentLvlInfo;

	public TrainingEntryController trainingEntry;
	public TrainingSquad trainingSquad;

	public GameObject textGo, lowerGo;

	public Button watchButton;
	IAdController adController;

	// Use this for initialization

	void Awake()
	{
		// These child paths must match the prefab hierarchy; reordering the children under child 1
		// would bind the wrong buttons.
		closeButton = transform.GetChild (1).GetChild(0).GetComponent<Button>();
		trainButton = transform.GetChild (1).GetChild(2).GetComponent<Button> ();
		instantButton = transform.GetChild (1).GetChild(3).GetComponent<Button>();
		centralTimer = CentralTimer.GetCentralTimer ();
		gamePlayer = GameController.Controller().DataManager.GamePlayer;
		// Read once in Awake, so the facility limit shown and checked here is the one current when
		// the panel was first woken.
		currentLvlInfo = GameController.Controller().DataManager.TrainingFacility.GetCurrentTrainingInfo();
		rowInfos = new List<TrainingInfoRow> ();
		facilityLvlSkillLimit.text = currentLvlInfo.trainingLimit.ToString();

		audioController = AudioController.GetAudioController ();
	}

	void Start () 
	{
		SetAllData();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Null while the shown player is not training. It is set by UpdateUI or TrainPlayer and
		// cleared by ShowTrainingDetails and ClosePanel.
		if (timerSubscriber != null) 
		{
			runningTimer.text = centralTimer.GetHourMinuteFormat (timerSubscriber.GetName());
			// The instant-finish cost is recomputed every frame from the timer's exit time cast to
			// int, so it changes as the timer runs down.
			instantCost.text = WaitingTime.GetEliminationCost ((int)timerSubscriber.GetExitTime ()).ToString ();
			// TrainingCompleted deactivates this object, which stops Update, so a finished timer
			// triggers completion once.
			if (timerSubscriber.IsDone ()) 
			{
				TrainingCompleted (isBatting);
			}
		}
	}



	void SetAllData()
	{

		for (int i = 0; i < mainTeam.transform.childCount; i++) 
		{
			rowInfos.Add (mainTeam.transform.GetChild (i).GetComponent<TrainingInfoRow> ());
		}

		for (int i = 0; i < substitute.transform.childCount; i++) 
		{
			rowInfos.Add (substitute.transform.GetChild (i).GetComponent<TrainingInfoRow> ());
		}

	
	}

	/// <summary>
	/// The timer is reset before UpdateUI so a previous player's timer cannot carry over. Listeners
	/// are removed before being added so repeated opens do not stack handlers.
	/// </summary>
	public void ShowTrainingDetails(IPlayer player,bool isBatting)
	{


		this.player = player;
		this.isBatting = isBatting;

		timerSubscriber = null;


		playerCard.SetPlayerInfo (player,null);

		UpdateUI ();

		RemoveListener ();

		AddListener ();

	}

	void UpdateUI()
	{
		headLine.text = "<color=#FFE243FF>bowling TRAINING</color> WILL IMPROVE the players' ability to take wickets, give less runs and bowling performance.";
		trainingLabelTxt.text = "Bowling";

		logo.overrideSprite = bowler;

		Debug.Log (player.PlayerSkill.IsBowlingTraining);

		// A player already training gets the countdown, instant and watch buttons. Otherwise the
		// panel shows the coin cost and the fixed duration with the train button.
		if (player.PlayerSkill.IsBowlingTraining) 
		{
			string name = "Bowling" + player.PlayerId;
			// The key must match the one TrainPlayer registered and the one the completion panel
			// removes. For example, player 17 uses "Bowling17".
			timerSubscriber = centralTimer.GetSubscriber (name);
			instantCost.text = WaitingTime.GetEliminationCost ((int)timerSubscriber.GetExitTime ()).ToString ();
			trainButton.gameObject.SetActive (false);
			instantButton.gameObject.SetActive (true);
			textGo.SetActive (false);
			lowerGo.SetActive (false);
			runningTimer.gameObject.SetActive (true);
			watchButton.gameObject.SetActive (true);

		} else 
		{
			textGo.SetActive (true);
			lowerGo.SetActive (true);
			watchButton.gameObject.SetActive (false);
			runningTimer.gameObject.SetActive (false);
			trainingCost.text = player.PlayerSkill.GetBowlingTrainingCost ().ToString ();
			// Shows the same 300 value that TrainPlayer passes to the new TimerSubscriber.
			staticTimer.text = centralTimer.GetTime (300);
			trainButton.gameObject.SetActive (true);
			instantButton.gameObject.SetActive (false);
		}
		{
			int currentPlayerRating = player.PlayerSkill.getBowlingRating ();
			currentRating.text = currentPlayerRating.ToString ();
			playerClassSkillLimit.text = player.Grade.MaximumRating.ToString ();
			// The train button is disabled once the rating reaches the facility limit. For
			// example, with a limit of 40, a rating of 40 disables it and shows the warning, while
			// 39 enables it. The grade maximum is only displayed, not checked here.
			if (player.PlayerSkill.getBowlingRating () >= currentLvlInfo.trainingLimit) {
				trainButton.interactable = false;
				warningText.gameObject.SetActive (true);
			} else {
				trainButton.interactable = true;
				warningText.gameObject.SetActive (false);
			}
		}
	}

	void RemoveListener()
	{
		closeButton.onClick.RemoveAllListeners ();
		trainButton.onClick.RemoveAllListeners ();
		instantButton.onClick.RemoveAllListeners ();
		watchButton.onClick.RemoveAllListeners ();
	}

	void AddListener()
	{

		closeButton.onClick.AddListener (delegate {
			BackButtonController.backController.AddBackSceneSuscriber ();
            audioController.PlayCommonSound(CommonSounds.BackButton);
            ClosePanel ();
		});
		trainButton.onClick.AddListener (delegate {
            audioController.PlayCommonSound(CommonSounds.CoinsSubstracted);
            TrainPlayer ();
			// Registers this panel as back-button subscriber after TrainPlayer returns, whether or
			// not the coins sufficed.
			BackButtonController.backController.AddSubscriber (this);
		});
		instantButton.onClick.AddListener (delegate {
            audioController.PlayCommonSound(CommonSounds.Purchase);
            InstantTraining ();
			// After an instant finish, back presses go to the completion panel that
			// InstantTraining just opened.
			BackButtonController.backController.AddSubscriber (completeTraining);
		});
		
		watchButton.onClick.AddListener (delegate {
			// Passes this panel as the video user; VideoCompleted then finishes the training.
			IronSourceAdsController.AdsController.UpgradeTimerVideo(this);
		});
	}

	/// <summary>
	/// Hides the panel and drops the timer reference. A player with either training flag set goes
	/// back through the training entry; otherwise the squad, card and state views are reshown.
	/// </summary>
	void ClosePanel()
	{
		gameObject.SetActive (false);
		timerSubscriber = null;



		if (player.PlayerSkill.IsBattingTraining || player.PlayerSkill.IsBowlingTraining) 
		{
			trainingEntry.GetTrainablePlayer (player);
		} 
		else 
		{
			trainingSquad.gameObject.SetActive (true);
			playerCard.gameObject.SetActive (true);
			trainingState.gameObject.SetActive (true);
		}
			
	}

	void TrainPlayer()
	{
		// Coins are checked against the cost and then deducted. For example, with 500 coins and a
		// cost of 200, 300 remain and training starts; with a cost of 600, the out-of-coin notice
		// gets 600 and nothing changes.
		if (gamePlayer.Inventory.TotalCoin >= player.PlayerSkill.GetBowlingTrainingCost ())
		{
			gamePlayer.Inventory.TotalCoin -= player.PlayerSkill.GetBowlingTrainingCost ();
			NewHud.GetHud ().UpdateInventoryPanel ();
			// The flag is set here so that ClosePanel, the roster rows and a later UpdateUI treat
			// the player as training.
			player.PlayerSkill.IsBowlingTraining = true;

			trainButton.gameObject.SetActive (false);
			instantButton.gameObject.SetActive (true);

			string name = "Bowling" + player.PlayerId;
			timerSubscriber = new TimerSubscriber (name, 300f);
			instantCost.text = WaitingTime.GetEliminationCost ((int)timerSubscriber.GetExitTime ()).ToString ();
			centralTimer.AddSubscriber (timerSubscriber);
			trainingState.SetPlayer (player);
			// The coin total is read after the deduction, so analytics records the remaining
			// balance.
			RGAnalyticsController.PlayerTraining (player.Name, GameController.Controller ().DataManager.TrainingFacility.GetLevel (), false, player.PlayerSkill.GetBowlingTrainingCost (), GameController.Controller ().DataManager.GamePlayer.Inventory.TotalCoin);
			RGPluginsPushController.PushController ().ScheduleLocalPushNotification (LocalPushFacility.TRAININGCOMPLETE, 300000, LocalPushFacilityName.STADIUM);

			textGo.SetActive (false);
			lowerGo.SetActive (false);
			runningTimer.gameObject.SetActive (true);
			watchButton.gameObject.SetActive (true);
			GameController.Controller ().DataManager.GamePlayer.SeasonStat.IncreasePlayerTrained ();

		}
		else 
		{
			NoResourceNotifier.instance.OutOfCoin(player.PlayerSkill.GetBowlingTrainingCost());
		}

	}

	void InstantTraining()
	{
		// Uses the timer set when the instant button was shown. Without enough premium currency,
		// nothing happens and no notice appears.
		if (gamePlayer.Inventory.TotalPechanium >= WaitingTime.GetEliminationCost ((int)timerSubscriber.GetExitTime ())) 
		{
			gamePlayer.Inventory.TotalPechanium -= WaitingTime.GetEliminationCost ((int)timerSubscriber.GetExitTime ());
			NewHud.GetHud ().UpdateInventoryPanel ();
			TrainingCompleted (isBatting);
			RGAnalyticsController.PlayerTrainingInstant (player.Name, GameController.Controller ().DataManager.TrainingFacility.GetLevel (), false, player.PlayerSkill.GetBowlingTrainingCost (), GameController.Controller ().DataManager.GamePlayer.Inventory.TotalCoin);

		}
	}

	/// <summary>
	/// Resets the buttons for the next open. The completion panel is activated before
	/// CompleteTraining runs because its Closing step only starts its return coroutines while
	/// active in the hierarchy.
	/// </summary>
	void TrainingCompleted(bool isBatting)
	{
		Debug.Log ("trainging comple batting");
		trainButton.gameObject.SetActive (true);
		instantButton.gameObject.SetActive (false);

		completeTraining.gameObject.SetActive (true);
		completeTraining.CompleteTraining (player,isBatting);
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Ends the training for free after a watched video, logging the event with the bowling cost
	/// and the current coin total.
	/// </summary>
	public void VideoCompleted()
	{
		RGAnalyticsController.PlayerTrainingWatchAd(player.Name, GameController.Controller ().DataManager.TrainingFacility.GetLevel (), false, player.PlayerSkill.GetBowlingTrainingCost (), GameController.Controller ().DataManager.GamePlayer.Inventory.TotalCoin);
		TrainingCompleted (isBatting);

	}

	/// <summary>
	/// Same sequence as the close button.
	/// </summary>
	public void BackPressed()
	{
        audioController.PlayCommonSound(CommonSounds.BackButton);
        BackButtonController.backController.AddBackSceneSuscriber();
		ClosePanel ();
	}
}
