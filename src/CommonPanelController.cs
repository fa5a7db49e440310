/*
 * Drives the shared facility upgrade panel. Set receives a facility and its UpgradeController and
 * puts the panel in one of three states: idle with a coin price, running with a Pechanium price to
 * finish now, or finished and still to be applied. Buying starts a countdown in the central timer
 * under the facility's key. Update then polls that countdown each frame, refreshing the remaining
 * time and the finish-now price until it ends, and completion goes through InstantProcess.
 * Finishing early costs Pechanium through the confirm panel, or is shortened by VideoCompleted,
 * which also starts a one-hour cooldown on the video button. Closing reports back to the
 * UpgradeController before DefaultState clears the facility and the timer.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class CommonPanelController : MonoBehaviour, IConfirmUser, IBackButtonSubscriber, IVideoUser
{
    private Button closeButton;
    private Button upgradeButton;
    private Text descriptionText;
    private Image facilityImage;
    private Text upgradedLevel;
    private Text currentLevel;
    private Text upgradeCost;
    private Text timeRemaining;
    private Image costType;
    private Button instantButton;
    /// <summary>
    /// Facility currently shown; set by Set and cleared by DefaultState, so any callback that needs
    /// it must read it before DefaultState runs.
    /// </summary>
    private Facility facility;
    private UpgradeController controller;
    private ICentralTimer centralTimer;
    /// <summary>
    /// Countdown of the shown facility's running upgrade; while it is non-null, Update polls it and
    /// rewrites the time and price texts every frame.
    /// </summary>
    private ITimerSubscriber timerSubscriber;
    private Inventory inventory;
    private IAudioController audioController;
    private GameController gameController;
    private IVipController vipController;
    private IAchievementController achievementController;
    private HomeSceneController homeSceneController;
    private FacilityUpgradeInfo facilityInfo;
    private Button watchButton;
    private Text staticText;
    private Text readyTimer;
    private IAdController adController;
    /// <summary>
    /// Video cooldown, either refreshed by IsCoolDownRunning or created by CoolDownTimerSetUp;
    /// Update watches it and re-enables the watch button when it is done.
    /// </summary>
    private ITimerSubscriber coolDownTimerSubscriber;
    /// <summary>
    /// One key for the cooldown whatever facility is shown, so a video watched for one facility
    /// blocks the button for all of them until it ends.
    /// </summary>
    private static readonly string COOLDOWN_TIMER = "COOLDOWN_TIMER";
    private Image watchImage;
    /// <summary>
    /// Watch-button sprites: enable while a video can be watched, disable while the cooldown runs.
    /// </summary>
    public Sprite enable;
    public Sprite disable;

    void Awake()
    {
    
        // InitializeUI runs first so the child references exist before Start attaches the button
        // listeners.
        InitializeUI();
        centralTimer = CentralTimer.GetCentralTimer();
        inventory = GameController.Controller().DataManager.GamePlayer.Inventory;
        audioController = AudioController.GetAudioController();
        gameController = GameController.Controller();
        achievementController = gameController.DataManager.AchievementController;
        vipController = gameController.DataManager.VipController;

    }

    private void Start() {
        homeSceneController = RunTimeBackButton.instance.transform.GetComponent<HomeSceneController>();
        ButtonInteraction();
    }

    private void ButtonInteraction() {

        // The still-set facility is passed to the UpgradeController before DefaultState nulls it;
        // swapping these calls would pass null.
        closeButton.onClick.AddListener(()=> {
            audioController.PlayCommonSound(CommonSounds.BackButton);
            controller.ResponseFromCommonPanel(facility);
            DefaultState();
            BackButtonController.backController.AddBackSceneSuscriber();
            
        });

        upgradeButton.onClick.AddListener(()=> {
            audioController.PlayCommonSound(CommonSounds.CoinsSubstracted);
            ProcessFacilityUpgrade();
        });

        instantButton.onClick.AddListener(()=> {
            // The quoted price comes from the seconds left at the click; ConfirmPressed later
            // charges a price recomputed from the time left at confirmation.
            ConfirmPanel.instance.ConfirmPechanium(WaitingTime.GetEliminationCost((int)timerSubscriber.GetExitTime()),this);
            ConfirmPanel.instance.IsFromCommonPanel = true;
            BackButtonController.backController.AddSubscriber(ConfirmPanel.instance);
        });

        watchButton.onClick.AddListener(()=> {
            IronSourceAdsController.AdsController.UpgradeTimerVideo(this);
        });

    }

    private void InitializeUI() {
        // Children are found by sibling index, so reordering the panel's hierarchy silently binds
        // these fields to other objects; indices 6, 9 and 11 are not read here.
        closeButton = transform.GetChild(0).GetComponent<Button>();
        upgradeButton = transform.GetChild(8).GetComponent<Button>();
        descriptionText = transform.GetChild(1).GetChild(0).GetComponent<Text>();
        facilityImage = transform.GetChild(2).GetComponent<Image>();
        upgradedLevel = transform.GetChild(3).GetComponent<Text>();
        currentLevel = transform.GetChild(4).GetComponent<Text>();
        upgradeCost = transform.GetChild(5).GetComponent<Text>();
        timeRemaining = transform.GetChild(7).GetComponent<Text>();
        costType = transform.GetChild(10).GetComponent<Image>();
        instantButton = transform.GetChild(12).GetComponent<Button>();
        watchButton = transform.GetChild(13).GetComponent<Button>();
        watchImage = watchButton.transform.GetChild(0).GetComponent<Image>();
        staticText = transform.GetChild(14).GetComponent<Text>();
        readyTimer = transform.GetChild(15).GetComponent<Text>();
    }

    public void Set(Facility facility, UpgradeController controller) {
        this.facility = facility;
        this.controller = controller;

        facilityImage.sprite = FacilitySpriteReference.instance.GetSprite(facility.Name);
        currentLevel.text = "Level: "+facility.GetLevel();
        // The parentheses make the addition numeric: at level 3 this shows "Level: 4", where plain
        // string concatenation would give "Level: 31".
        upgradedLevel.text = "Level: "+(facility.GetLevel()+1);
        upgradeCost.text = facility.GetUpgradeCost().ToString();
        descriptionText.text = facility.Description;

        

        // A running countdown shows the finish-now layout, a finished one is completed at once,
        // and otherwise the idle coin layout is shown.
        if(facility.IsUpgrading(CentralTimer.GetCentralTimer())) {
            upgradeButton.gameObject.SetActive(false);
            instantButton.gameObject.SetActive(true);
            // Re-attaching the existing subscriber is what lets Update resume the countdown
            // display after the panel is reopened.
            timerSubscriber = centralTimer.GetSubscriber(facility.TimerSubscriberKey);
            costType.sprite = SpriteManager.spriteManager.Pechanium;
            upgradeCost.text = WaitingTime.GetEliminationCost((int)timerSubscriber.GetExitTime()).ToString();
            timeRemaining.color = new Color32(0,255,33,255);
            // Only the sprite and texts are set here; Update makes the button non-interactable
            // while the cooldown runs and this facility is upgrading.
            if(IsCoolDownRunning()) {
                watchButton.gameObject.SetActive(true);
                watchImage.sprite = disable;
                staticText.gameObject.SetActive(true);
                readyTimer.gameObject.SetActive(true);
            }
            else {
                watchButton.gameObject.SetActive(true);
                watchImage.sprite = enable;
                staticText.gameObject.SetActive(false);
                readyTimer.gameObject.SetActive(false);
            }
        }
        
        else if(facility.IsUpgradeCompleted()) {
            // The finished countdown is fetched so InstantProcess can read its remaining time and
            // apply the upgrade through the same path as a Pechanium finish.
            timerSubscriber = centralTimer.GetSubscriber(facility.TimerSubscriberKey);
            InstantProcess();
            DefaultState();
           
        }

        else {
            instantButton.gameObject.SetActive(false);
            // Shows the full upgrade duration, the time a purchase would start counting down from.
            timeRemaining.text = CentralTimer.GetCentralTimer().GetTime(facility.GetUpgradeTimeInSeconds());
            watchButton.gameObject.SetActive(false);
            watchImage.sprite = enable;
            staticText.gameObject.SetActive(false);
            readyTimer.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Also stores the found subscriber in coolDownTimerSubscriber, which Update polls; returns
    /// false when the key is absent or that countdown is done.
    /// </summary>
    private bool IsCoolDownRunning() {
        if(centralTimer.HasExistingSubscriber(COOLDOWN_TIMER)) {
            coolDownTimerSubscriber = centralTimer.GetSubscriber(COOLDOWN_TIMER);
        }

        else {
            coolDownTimerSubscriber = null;
        }
        
        if(coolDownTimerSubscriber == null) return false;
        if(coolDownTimerSubscriber.IsDone()) return false;
        return true;
    }

    /// <summary>
    /// A percentage of the cost with integer division truncating: cost 999 with a 15 percent
    /// reduction gives 14985 / 100 = 149.
    /// </summary>
    private int VipReduction(int upgradeCost) {
        return (upgradeCost * vipController.FacilityUpgradeCostReduction())/100;
    }

    private void ProcessFacilityUpgrade() {

        // The check and the deduction below both use GetUpgradeCost, so the player pays exactly
        // the amount checked here.
        if(GameController.Controller().GetPlayerInventory().TotalCoin >= facility.GetUpgradeCost()) {
            
            // The timer is keyed by the facility's TimerSubscriberKey, the key Set and Update use
            // to find it again.
            timerSubscriber = new TimerSubscriber(facility.TimerSubscriberKey,facility.GetUpgradeTimeInSeconds());
            centralTimer.AddSubscriber(timerSubscriber);

            upgradeButton.gameObject.SetActive(false);
            instantButton.gameObject.SetActive(true);
            watchButton.gameObject.SetActive(true);

            // The delay is given in milliseconds: a 600-second upgrade schedules the notification
            // 600000 ms ahead.
            RGPluginsPushController.PushController()
            .ScheduleLocalPushNotification(LocalPushFacility.FACILITYUPGRADE,facility.GetUpgradeTimeInSeconds()*1000,LocalPushFacilityNameSend(facility));

            GameController.Controller().GetPlayerInventory().TotalCoin -= facility.GetUpgradeCost();
            controller.UpdateUI();
            // Built after the coins are deducted, so the reported account balance is the balance
            // after paying.
            RGAnalyticsController.FacilityUpgraded(facility.Name,RGAFacilityUpgradeInfo());
            GameController.Controller().DataManager.SaveGamePlayer();

            // From here the price shown is the Pechanium cost of finishing now, which Update
            // recomputes as the time runs down.
            costType.sprite = SpriteManager.spriteManager.Pechanium;

            upgradeCost.text = WaitingTime.GetEliminationCost((int)timerSubscriber.GetExitTime()).ToString();
            timeRemaining.color = new Color32(0,255,33,255);

            gameController.DataManager.GamePlayer.SeasonStat.IncreaseFacilityUpdated();
            gameController.DataManager.SaveData();
            achievementController.FacilityUpgraded();

              // Unlike Set, this path sets interactable directly, because the watch button has
              // just been activated.
              if(IsCoolDownRunning()) {
                watchButton.interactable = false;
                watchImage.sprite = disable;
                staticText.gameObject.SetActive(true);
                readyTimer.gameObject.SetActive(true);
            }
            else {
                watchButton.interactable = true;
                watchImage.sprite = enable;
                staticText.gameObject.SetActive(false);
                readyTimer.gameObject.SetActive(false);
            }
        }
        else {
            // Nothing is charged and no timer starts on this path; only the out-of-coin notice
            // with the required amount is shown.
            NoResourceNotifier.instance.OutOfCoin(facility.GetUpgradeCost());
            BackButtonController.backController.AddSubscriber(NoResourceNotifier.instance);
        }
    }

    private FacilityUpgradeInfo RGAFacilityUpgradeInfo() {
        FacilityUpgradeInfo facilityInfo;
        facilityInfo = new FacilityUpgradeInfo();
        // The level is the one being upgraded from, as UpgradeFacility only runs once the upgrade
        // completes.
        facilityInfo.accountBalance = gameController.DataManager.GamePlayer.Inventory.TotalCoin;
        facilityInfo.amountSpent = facility.GetUpgradeCost();
        facilityInfo.currencyId = CurrencyId.Grind;
        facilityInfo.facilityLevel = facility.GetLevel();
        facilityInfo.subEvent = " ";

        return facilityInfo;
    }

    private void InstantProcess() {

        // The finish-now price depends on the seconds left, so it is recomputed at each use; the
        // charge and the analytics figure are taken before ReduceTime drains the timer, which
        // keeps them equal to the price checked here.
        if(GameController.Controller().GetPlayerInventory().TotalPechanium >= WaitingTime.GetEliminationCost((int)timerSubscriber.GetExitTime())) {
            AnalyticsFacilityPremium(facility);
            GameController.Controller().GetPlayerInventory().TotalPechanium -= WaitingTime.GetEliminationCost((int)timerSubscriber.GetExitTime());
            RGAnalyticsController.FacilityUpgradeInstant(facility.Name,"instant",facility.GetLevel(),WaitingTime.GetEliminationCost((int)timerSubscriber.GetExitTime()).ToString(),inventory.TotalCoin.ToString(),true);
        

        // Removes all remaining seconds from the countdown; the facility level itself is raised
        // later, in UpgradeController.ShowCompletePanel.
        timerSubscriber.ReduceTime(timerSubscriber.GetExitTime());
        timerSubscriber = null;
        timeRemaining.text = "00 :00 : 00";

        instantButton.gameObject.SetActive(false);
        upgradeButton.gameObject.SetActive(true);
        controller.UpdateUI();
        controller.ShowCompletePanel(facility);
        DefaultState();
        gameController.DataManager.SaveData();
        GameController.Controller().DataManager.SaveGamePlayer();
        }
        else {
            // When Pechanium is short, nothing is charged or completed; Update and Set still call
            // DefaultState afterwards, which drops the timer reference.
            NoResourceNotifier.instance.OutOfPechanium(WaitingTime.GetEliminationCost((int)timerSubscriber.GetExitTime()));
            BackButtonController.backController.AddSubscriber(NoResourceNotifier.instance);
        }
    }

    /// <summary>
    /// Polls the upgrade timer each frame. Once its countdown is done, or the central timer no
    /// longer holds the subscriber, completion is routed through InstantProcess.
    /// </summary>
    private void Update() {
        if(timerSubscriber != null) {

            if(centralTimer.HasExistingSubscriber(timerSubscriber.GetName()) && !timerSubscriber.IsDone()) {
                // The price is recomputed from the remaining seconds every frame, together with
                // the time text.
                timeRemaining.text = centralTimer.GetHourMinuteFormat(facility.TimerSubscriberKey);
                upgradeCost.text = WaitingTime.GetEliminationCost((int)timerSubscriber.GetExitTime()).ToString();
            }
            

            else {
                // InstantProcess nulls the timer on success and DefaultState nulls it in every
                // case, so this branch runs once per finished countdown.
                InstantProcess();
                DefaultState();
            }
        }

        // The cooldown is polled even when no facility is shown; only its finished case can run
        // then, since the running case needs an upgrading facility.
        if(coolDownTimerSubscriber != null) {

            if(centralTimer.HasExistingSubscriber(coolDownTimerSubscriber.GetName())) {

                if(coolDownTimerSubscriber.IsDone()) {
                    // Drains leftover time, then drops and removes the subscriber so
                    // HasExistingSubscriber reports no cooldown and the next video can start a
                    // fresh one.
                    coolDownTimerSubscriber.ReduceTime(coolDownTimerSubscriber.GetExitTime());
                    coolDownTimerSubscriber = null;
                    centralTimer.RemoveSubscriber(COOLDOWN_TIMER);
                    watchImage.sprite = enable;
                    watchButton.interactable = true;
                    staticText.gameObject.SetActive(false);
                    readyTimer.gameObject.SetActive(false);
                }

                else if(facility != null && facility.IsUpgrading(centralTimer)) {
                    readyTimer.text = centralTimer.GetHourMinuteFormat(COOLDOWN_TIMER);
                    watchImage.sprite = disable;
                    watchButton.interactable = false;
                    staticText.gameObject.SetActive(true);
                    readyTimer.gameObject.SetActive(true);
                }

            }
        }

        
    }

    /// <summary>
    /// Resets to the idle coin layout and closes any confirm popup; the watch button, the cooldown
    /// texts and the central timer are left as they are.
    /// </summary>
    public void DefaultState() {
        facility = null;
        timerSubscriber = null;
        upgradeButton.gameObject.SetActive(true);
        instantButton.gameObject.SetActive(false);
        costType.sprite = SpriteManager.spriteManager.Coin;
        timeRemaining.color = new Color32(255,255,255,255);
        ConfirmPanel.instance.DeactivePopup();

    }

    public void ConfirmPressed() {
        audioController.PlayCommonSound(CommonSounds.Purchase);
        
        // Charges the price for the time left at confirmation, not the price quoted when the
        // instant button was pressed.
        InstantProcess();
    }

    public void CancelPressed() {
        audioController.PlayCommonSound(CommonSounds.BackButton);
        // Registers this panel as the back-button subscriber again once the confirm popup is
        // cancelled.
        BackButtonController.backController.AddSubscriber(this);
    }

    public void BackPressed() {
        audioController.PlayCommonSound(CommonSounds.BackButton);
        controller.ResponseFromCommonPanel(facility);
        DefaultState();
        BackButtonController.backController.AddBackSceneSuscriber();
    }

    /// <summary>
    /// Sends a Firebase event with a facility-specific extra value for stadium, club house,
    /// training and public relations; other names, merchandise included, send none. The balance is
    /// the coin balance, read before the Pechanium is deducted.
    /// </summary>
    private void AnalyticsFacilityPremium(Facility facility) {
        facilityInfo = new FacilityUpgradeInfo();
        facilityInfo.facilityLevel = facility.GetLevel();
        facilityInfo.currencyId = CurrencyId.Premium;
        facilityInfo.accountBalance = gameController.DataManager.GamePlayer.Inventory.TotalCoin;
        if(facility.Name == FacilityName.STADIUM) {
           
            facilityInfo.amountSpent = gameController.DataManager.Stadium.GetUpgradeCost();
            facilityInfo.currencyId = CurrencyId.Premium;
            FirebaseAnalytics.StadiumUpgraded(facilityInfo); 
        }
        else if(facility.Name == FacilityName.CLUB_HOUSE) {
            facilityInfo.amountSpent = gameController.DataManager.ClubHouse.GetUpgradeCost();
            facilityInfo.subEvent = gameController.DataManager.ClubHouse.GetCurrentClubHouseInfo().negotiationSuccessRate.ToString();
            FirebaseAnalytics.ClubHouseUpgraded(facilityInfo);
        }
        else if(facility.Name == FacilityName.TRAINING) {
            facilityInfo.amountSpent = gameController.DataManager.TrainingFacility.GetUpgradeCost();
            facilityInfo.subEvent = gameController.DataManager.TrainingFacility.GetCurrentTrainingInfo().maxTrainablePlayer.ToString();
            FirebaseAnalytics.TrainingUpgraded(facilityInfo);
        }
        else if(facility.Name == FacilityName.PUBLIC_RELATION) {
            facilityInfo.amountSpent = gameController.DataManager.PublicRelations.GetUpgradeCost();
            facilityInfo.subEvent = gameController.DataManager.PublicRelations.GetCurrentPRLvlInfo().earningPerTap.ToString();
            FirebaseAnalytics.PRUpgraded(facilityInfo);
        }
    }

    private LocalPushFacilityName LocalPushFacilityNameSend(Facility facility) {
        // Names not matched below, such as MERCHANDISE, keep this STADIUM default.
        LocalPushFacilityName name = LocalPushFacilityName.STADIUM;

         if(facility.Name == FacilityName.STADIUM) {
           name = LocalPushFacilityName.STADIUM;
        }
        else if(facility.Name == FacilityName.CLUB_HOUSE) {
            name = LocalPushFacilityName.CLUBHOUSE;
        }
        else if(facility.Name == FacilityName.TRAINING) {
            name = LocalPushFacilityName.TRAINING;
        }
        else if(facility.Name == FacilityName.PUBLIC_RELATION) {
            name = LocalPushFacilityName.PR;
        }
        return name;

    }

    

    public void VideoCompleted() {
        // The cooldown is set up first and only when none exists, so a second video within the
        // hour does not restart it.
        CoolDownTimerSetUp();
        // Kept locally because DefaultState below nulls facility, and the analytics call at the
        // end still needs its name and level.
        Facility upgradedFacility = facility;
        timerSubscriber = centralTimer.GetSubscriber(facility.TimerSubscriberKey);

        // A video removes at most 1800 seconds: 5000 left becomes 3200 and the countdown goes on,
        // while 1200 left is cleared and the upgrade completes with no Pechanium charged.
        if(timerSubscriber.GetExitTime() > 1800) {
            timerSubscriber.ReduceTime(1800);
        }
        else {
        timerSubscriber.ReduceTime(timerSubscriber.GetExitTime());
        timerSubscriber = null;
        timeRemaining.text = "00 :00 : 00";

        instantButton.gameObject.SetActive(false);
        upgradeButton.gameObject.SetActive(true);
        controller.UpdateUI();
        controller.ShowCompletePanel(facility);
        DefaultState();
        controller.CheckUpgradeBoxs();
        }
        RGAnalyticsController.FacilityUpgradeInstant(upgradedFacility.Name,"Reduce_time",upgradedFacility.GetLevel(),"0",inventory.TotalCoin.ToString(),false);
        
    }

    private void CoolDownTimerSetUp() {

        // An existing cooldown keeps its remaining time instead of being reset to 3600 seconds.
        if(centralTimer.HasExistingSubscriber(COOLDOWN_TIMER)) {
            return;
        }

        coolDownTimerSubscriber = new TimerSubscriber(COOLDOWN_TIMER, 3600);
        centralTimer.AddSubscriber(coolDownTimerSubscriber);
    }
}
