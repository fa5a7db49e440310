/*
 * Shows one player's batting-training panel, where the player can start a timed training session
 * with coins, finish it at once with the other currency, or finish it by watching a video.
 * ShowTrainingDetails must be called first: it stores the player, rebuilds the UI and rewires the
 * buttons. Timer state lives in the shared central timer under the key "Batting" plus the player
 * id, so the slot view can find the same countdown. While a subscriber is held, Update refreshes
 * the countdown and instant cost each frame and completes the training once the timer reports
 * done.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CoreData;

public class BattingTrainingDetails : MonoBehaviour ,IVideoUser, IBackButtonSubscriber {

    public TrainingState trainingState;

    public TrainingCompleted completeTraining;
    public PlayerCardInfo playerCard;

    Button closeButton;
    Button trainButton;
    Button instantButton;

    public Text runningTimer;
    public Text staticTimer;
    public Text trainingCost;
    public Text instantCost;
    public Text currentRating;

    public Image logo;
    public Sprite batsman;
    public Text headLine;
    public Text trainingLabelTxt;
    public Text facilityLvlSkillLimit;
    public Text playerClassSkillLimit;
    public Text warningText;

    /// <summary>
    /// Set by ShowTrainingDetails; every handler and UI method reads it.
    /// </summary>
    IPlayer player;
    ICentralTimer centralTimer;
    /// <summary>
    /// Non-null only while a batting session is running for the shown player; Update does its
    /// per-frame work only while this is set.
    /// </summary>
    ITimerSubscriber timerSubscriber;

    IAudioController audioController;
	GamePlayer gamePlayer;

    /// <summary>
    /// Stored from ShowTrainingDetails and passed on to the completion panel.
    /// </summary>
    bool isBatting;

    public GameObject mainTeam;
    public GameObject substitute;
    List<TrainingInfoRow> rowInfos;

    TrainingInfo currentLvlInfo;

    public GameObject trainingEntryPanel;
    TrainingEntryController trainingEntry;
    public TrainingSquad trainingSquad;
    public GameObject textGo;
	public GameObject lowerGo;

    public Button watchButton;
    IAdController adController;
    void Awake()
    {
        // Buttons are found by position under child 1: index 0 is close, 2 is train and 3 is
        // instant, so reordering those children breaks these lookups.
        closeButton = transform.GetChild(1).GetChild(0).GetComponent<Button>();
        trainButton = transform.GetChild(1).GetChild(2).GetComponent<Button>();
        instantButton = transform.GetChild(1).GetChild(3).GetComponent<Button>();
        centralTimer = CentralTimer.GetCentralTimer();
        gamePlayer = GameController.Controller().DataManager.GamePlayer;

        // The facility's current level info is read once here, so a level change while this panel
        // exists is not reflected in the limit check.
        currentLvlInfo = GameController.Controller().DataManager.TrainingFacility.GetCurrentTrainingInfo();
        rowInfos = new List<TrainingInfoRow>();

        facilityLvlSkillLimit.text = currentLvlInfo.trainingLimit.ToString();

        audioController = AudioController.GetAudioController();
        trainingEntry = trainingEntryPanel.GetComponent<TrainingEntryController>();
        }

    void Start()
    {
        SetAllData();    
    }

    void Update()
    {
        // TrainingCompleted clears timerSubscriber, so completion runs once rather than every
        // frame after the timer ends.
        if(timerSubscriber != null)
        {
			runningTimer.text = centralTimer.GetHourMinuteFormat(timerSubscriber.GetName());  
			// The instant cost is recomputed from the remaining exit time, so the price shown
			// drops as the countdown runs.
			instantCost.text = WaitingTime.GetEliminationCost ((int)timerSubscriber.GetExitTime ()).ToString ();
            if (timerSubscriber.IsDone())
            {
                TrainingCompleted(isBatting);
                GameController.Controller().DataManager.IsTrainingNotify = true;
            }
        }
    }

    /// <summary>
    /// Main team rows are added before substitute rows, so rowInfos indexes follow that order.
    /// </summary>
    void SetAllData()
    {
		for(int i=0;i<mainTeam.transform.childCount;i++)
        {
            rowInfos.Add(mainTeam.transform.GetChild(i).GetComponent<TrainingInfoRow>());
        }

		for(int i=0;i<substitute.transform.childCount;i++)
        {
            rowInfos.Add(substitute.transform.GetChild(i).GetComponent<TrainingInfoRow>());
        }
    }

    public void ShowTrainingDetails(IPlayer player,bool isBatting)
    {
        this.player = player;
        this.isBatting = isBatting;
		// Cleared so a previous player's timer is not carried over; UpdateUI fetches the right one
		// again if this player is training.
		timerSubscriber = null;
        playerCard.SetPlayerInfo(player,null);      
        UpdateUI();
        // Listeners are removed before adding so repeated calls do not stack duplicate handlers on
        // each button.
        RemoveListener();
        AddListener();
    }

    void UpdateUI()
    {
		headLine.text = "<color=#FFE243FF>BATTING TRAINING</color> WILL IMPROVE the players ability to score runs, less chances of getting out and overall performance.";
        trainingLabelTxt.text = "Batting";
        logo.overrideSprite = batsman;
        

        // A training player gets the running countdown, the instant button and the video button;
        // otherwise the cost and the static duration preview are shown with the train button.
        if (player.PlayerSkill.IsBattingTraining)
        {
            var name = "Batting" + player.PlayerId;
            // Looks up the subscriber by the same key TrainPlayer registered it under.
            timerSubscriber=centralTimer.GetSubscriber(name);
            instantCost.text = WaitingTime.GetEliminationCost((int)timerSubscriber.GetExitTime()).ToString();
            trainButton.gameObject.SetActive(false);
            instantButton.gameObject.SetActive(true);
            textGo.SetActive(false);
			lowerGo.SetActive (false);
            runningTimer.gameObject.SetActive(true);
            watchButton.gameObject.SetActive(true);
        }
        else
        {
            textGo.SetActive(true);
			lowerGo.SetActive (true);
            watchButton.gameObject.SetActive(false);
            runningTimer.gameObject.SetActive(false);
            trainingCost.text = player.PlayerSkill.GetBattingTrainingCost().ToString();
            staticTimer.text = centralTimer.GetTime(300);
            trainButton.gameObject.SetActive(true);
            instantButton.gameObject.SetActive(false);
        }
        currentRating.text = player.PlayerSkill.getBattingRating().ToString();
        

            playerClassSkillLimit.text = (player.Grade.MaximumRating).ToString();

        // Only the facility limit gates training here; the grade maximum above is displayed but
        // not compared. For example, with a limit of 60, a rating of 60 disables the button and
        // shows the warning, while 59 keeps it enabled.
        if (player.PlayerSkill.getBattingRating() >= currentLvlInfo.trainingLimit)
        {
            trainButton.interactable=false;
            warningText.gameObject.SetActive(true);
        }
        else
        {
            trainButton.interactable=true;
            warningText.gameObject.SetActive(false);
        }

    }

    void RemoveListener()
    {
        closeButton.onClick.RemoveAllListeners();
        trainButton.onClick.RemoveAllListeners();
        instantButton.onClick.RemoveAllListeners();
        watchButton.onClick.RemoveAllListeners();
    }

    void AddListener()
    {
        closeButton.onClick.AddListener(()=> {
            BackButtonController.backController.AddBackSceneSuscriber();
            audioController.PlayCommonSound(CommonSounds.BackButton);
            ClosePanel();
        });

        // The back subscription is added even when TrainPlayer fails for lack of coins.
        trainButton.onClick.AddListener(()=> {
            audioController.PlayCommonSound(CommonSounds.CoinsSubstracted);
            TrainPlayer();
            BackButtonController.backController.AddSubscriber(this);
        });

        instantButton.onClick.AddListener(()=> {
            audioController.PlayCommonSound(CommonSounds.Purchase);
            InstantTraining();
            BackButtonController.backController.AddSubscriber(completeTraining);
        });

        watchButton.onClick.AddListener(() =>
        {
            Debug.Log("batting befre ad "+ player.PlayerSkill.getBattingRating());
            IronSourceAdsController.AdsController.UpgradeTimerVideo(this);
        });
    }

    /// <summary>
    /// If the player is still training, the entry controller takes the player back into a slot;
    /// otherwise the squad, card and state panels are shown again for another choice.
    /// </summary>
    void ClosePanel()
    {
        gameObject.SetActive(false);        
        timerSubscriber = null;

        if (player.PlayerSkill.IsBattingTraining || player.PlayerSkill.IsBowlingTraining)
            trainingEntry.GetTrainablePlayer(player);
        else
        {
            trainingSquad.gameObject.SetActive(true);
            playerCard.gameObject.SetActive(true);
            trainingState.gameObject.SetActive(true);
        }        
    }


    void TrainPlayer()
    {
		// The cost is checked before anything changes, so an unaffordable click changes no state
		// and only raises the out-of-coin notice.
		if (gamePlayer.Inventory.TotalCoin >= player.PlayerSkill.GetBattingTrainingCost ()) {
			gamePlayer.Inventory.TotalCoin -= player.PlayerSkill.GetBattingTrainingCost ();
			NewHud.GetHud ().UpdateInventoryPanel ();
			player.PlayerSkill.IsBattingTraining = true;
			trainButton.gameObject.SetActive (false);
			instantButton.gameObject.SetActive (true);
			var name = "Batting" + player.PlayerId;
			// The name must match the key used in UpdateUI and SlotControl.SetTimer, or they will
			// not find this countdown. The same 300 passed to GetTime for the static preview is
			// used here.
			timerSubscriber = new TimerSubscriber (name, 300);
			instantCost.text = WaitingTime.GetEliminationCost ((int)timerSubscriber.GetExitTime ()).ToString ();
			centralTimer.AddSubscriber (timerSubscriber);
			trainingState.SetPlayer (player);

			// This is logged after the deduction, so the reported coin total is the balance
			// remaining.
			RGAnalyticsController.PlayerTraining (player.Name, GameController.Controller ().DataManager.TrainingFacility.GetLevel (), true, player.PlayerSkill.GetBattingTrainingCost (), GameController.Controller ().DataManager.GamePlayer.Inventory.TotalCoin);

			RGPluginsPushController.PushController ().ScheduleLocalPushNotification (
				LocalPushFacility.TRAININGCOMPLETE,
				300000L, LocalPushFacilityName.STADIUM);

            textGo.SetActive(false);
			lowerGo.SetActive (false);
            runningTimer.gameObject.SetActive(true);
            watchButton.gameObject.SetActive(true);
            GameController.Controller().DataManager.GamePlayer.SeasonStat.IncreasePlayerTrained();            
		} else {
			NoResourceNotifier.instance.OutOfCoin (player.PlayerSkill.GetBattingTrainingCost ());
		}
    }

    void InstantTraining()
    {
		// This relies on timerSubscriber being set, which holds whenever the instant button is
		// visible, since UpdateUI and TrainPlayer set it before showing the button. Too little of
		// the currency makes the click do nothing.
		if (gamePlayer.Inventory.TotalPechanium >= WaitingTime.GetEliminationCost ((int)timerSubscriber.GetExitTime ())) {
			gamePlayer.Inventory.TotalPechanium -= WaitingTime.GetEliminationCost ((int)timerSubscriber.GetExitTime ());
			NewHud.GetHud ().UpdateInventoryPanel ();
			TrainingCompleted (isBatting);

			RGAnalyticsController.PlayerTrainingInstant (player.Name, GameController.Controller ().DataManager.TrainingFacility.GetLevel (), true, player.PlayerSkill.GetBattingTrainingCost (), GameController.Controller ().DataManager.GamePlayer.Inventory.TotalCoin);
		}
    }

    /// <summary>
    /// The parameter shadows the field; every caller here passes the field. The panel hides itself
    /// after handing the player to the completion panel.
    /// </summary>
    void TrainingCompleted(bool isBatting)
    {
        Debug.Log("trainging comple batting, batting skill " + player.PlayerSkill.getBattingRating());
        trainButton.gameObject.SetActive(true);
        instantButton.gameObject.SetActive(false);
        completeTraining.gameObject.SetActive(true);
        timerSubscriber = null;
		completeTraining.CompleteTraining (player, isBatting);
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Video-ad callback: it completes the training the same way the timer or an instant purchase
    /// does.
    /// </summary>
    public void VideoCompleted()
    {
		RGAnalyticsController.PlayerTrainingWatchAd (player.Name, GameController.Controller ().DataManager.TrainingFacility.GetLevel (), true, player.PlayerSkill.GetBattingTrainingCost (), GameController.Controller ().DataManager.GamePlayer.Inventory.TotalCoin);
        TrainingCompleted(isBatting);
    }

    /// <summary>
    /// Mirrors the close button for the hardware or global back action.
    /// </summary>
    public void BackPressed()
    {
        audioController.PlayCommonSound(CommonSounds.BackButton);
        BackButtonController.backController.AddBackSceneSuscriber();
        ClosePanel();
    }
}
