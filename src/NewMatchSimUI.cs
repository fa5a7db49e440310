/*
 * Drives the match simulation screen around the sim controller passed to InitMatchSimUI. It wires
 * the buttons, freezes and resumes play through Time.timeScale, and switches screens with animator
 * triggers. The selection and innings-break coroutines wait until NewNextPlayerSelection sets
 * playerSelectionDone or isTapToContinue turns true, and the pick is then read with
 * GetNextPlayerSelectionResult. The pause, score card and main-menu dialogs each have one method
 * to open them and one to close them. isTapToContinue and gotoMainMenu together decide what the
 * back key does.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class NewMatchSimUI : MonoBehaviour, IBackButtonSubscriber
{
    public NewNextPlayerSelection playerSelection;

    public GameObject simMainStructure;
    public GameObject adNotifierPanel;

    [Header("left panel")]
    public MatchSimLeftPanel leftPanel;

    [Header("Right panel")]
    public MatchSimRightPanel rightPanel;

    [Header("PuppetShow panel")]
    public PuppetShowPanel puppetShowPanel;

    [Header("aggressionBox")]
    public Button aggressionMinus;
    public Button aggressionPlus;

    [Header("Simulation Speed")]
    public Button simulationMinus;
    public Button simulationPlus;

    [Header("Line Up Selection")]
    public Button manualButton;
    public Button autoButton;
 
    /// <summary>
    /// Animator on this object, fetched in Start; it moves the screen between states such as
    /// simState, scoreCardPause, the selection states and inningsEnd.
    /// </summary>
    private Animator anims;
    public Animator ScoreCardAnim;
    public Animator pausePanelAnim;
    public Button hudPause;
    public Button hudResume;
    public Animator gotoMainMenuAnim;
    public Button gotoMainmenuButton;
    public Button mainMenuConfirm;
    public Button mainMenuCancel;
    /// <summary>
    /// True while the main-menu confirmation is open, so that BackPressed cancels that dialog
    /// instead of unpausing.
    /// </summary>
    private bool gotoMainMenu;

    public MatchSimHelpSection matchSimHelp;
    public GameObject playAsPlayerPop;
    public Button playAsPlayerPopButton;
    public Button playAsPlayerPopClose;

    private IMatchSimUiUser simController;
    private IAudioController audioController;
    private GameController controller;
    /// <summary>
    /// Is false only during the final wait of InningsBreakRoutine, when the back key is blocked;
    /// GoToNextInnings, HUDPause and HUDUnPause set it true, which also ends that wait.
    /// </summary>
    private bool isTapToContinue = true;

    private void Start()
    {
        controller = GameController.Controller();
        audioController = AudioController.GetAudioController();
        anims = transform.GetComponent<Animator>();
        // The help button shows the help section, hands back-key handling to it and freezes the
        // game by setting timeScale to 0.
        NewHud.GetHud().helpButton.onClick.AddListener(() =>
        {
            matchSimHelp.gameObject.SetActive(true);
            BackButtonController.backController.AddSubscriber(matchSimHelp.GetComponent<MatchSimHelpSection>());
            Time.timeScale = 0;
        });
    }

    /// <summary>
    /// Must run before the buttons respond and before any method that uses simController; each call
    /// adds another set of listeners to the buttons.
    /// </summary>
    public void InitMatchSimUI(IMatchSimUiUser simController)
    {
        this.simController = simController;

        rightPanel.Init(simController);

        manualButton.onClick.AddListener(() => ManualButton());
         autoButton.onClick.AddListener(() => AutoButton());
        leftPanel.scoreCardButton.onClick.AddListener(() => ShowScoreCard());
        leftPanel.UnPauseButton.onClick.AddListener(() => UnPauseScene());
        leftPanel.tapToContinue.onClick.AddListener(() => GoToNextInnings());
        hudPause.onClick.AddListener(() => HUDPause());
        hudResume.onClick.AddListener(() => HUDUnPause());
        gotoMainmenuButton.onClick.AddListener(() => GoToMainMenuConfirmation());
        mainMenuConfirm.onClick.AddListener(() => MainMenuConfirmPressed());
        mainMenuCancel.onClick.AddListener(() => GoToMainMenuCancel());
		playAsPlayerPopButton.onClick.AddListener(() => { 
			playAsPlayerPop.SetActive(true);
			BackButtonController.backController.AddSubscriber(playAsPlayerPop.GetComponent<PlayAsPlayerPopUp>());
		});
    }

    /// <summary>
    /// Reverses ShowScoreCard: it restores normal time, returns both animators to their sim and
    /// default states, shows the score card button again and re-enables HUD pause.
    /// </summary>
    public void UnPauseScene()
    {
        Time.timeScale = 1;
        audioController.PlayCommonSound(CommonSounds.Scroll);
            anims.SetTrigger("simState");
            ScoreCardAnim.SetTrigger("default");
        
        leftPanel.scoreCardButton.gameObject.SetActive(true);
        hudPause.interactable = true;
    }

    /// <summary>
    /// Setting the flag true releases the wait loop at the end of InningsBreakRoutine.
    /// </summary>
    private void GoToNextInnings()
    {
        isTapToContinue = true;
        audioController.PlayMinigameSounds(MinigameSounds.INNINGS_END);
    }

    /// <summary>
    /// Switches the controller to manual lineup and disables the button of the mode now active,
    /// leaving only the other mode's button pressable.
    /// </summary>
    private void ManualButton()
    {
        audioController.PlayCommonSound(CommonSounds.Notification);
        simController.SetLineupMode(false);
        manualButton.interactable = false;
        autoButton.interactable = true;
    }

    private void AutoButton()
    {
        audioController.PlayCommonSound(CommonSounds.Notification);
        simController.SetLineupMode(true);
        manualButton.interactable = true;
        autoButton.interactable = false;
    }

    /// <summary>
    /// Has the same effect as the two buttons but without sound: true disables the auto button and
    /// enables the manual one, and false does the reverse.
    /// </summary>
    public void SetLineupMode(bool isAuto)
    {
        simController.SetLineupMode(isAuto);
        manualButton.interactable = isAuto;
        autoButton.interactable = !isAuto;
    }

    private void GoToMainMenuConfirmation()
    {
        gotoMainMenu = true;
        audioController.PlayCommonSound(CommonSounds.Notification);
        gotoMainMenuAnim.SetTrigger("pause");
    }

    /// <summary>
    /// Stops any coroutines running on this component and resets timeScale to 1, since a pause or
    /// the score card may have left it at 0.
    /// </summary>
    private void MainMenuConfirmPressed()
    {
        audioController.PlayRegularBackground();
        StopAllCoroutines();
        Time.timeScale = 1;
        controller.GoToMainMenu();
    }

    private void GoToMainMenuCancel()
    {
        gotoMainMenu = false;
        audioController.PlayCommonSound(CommonSounds.Scroll);
        gotoMainMenuAnim.SetTrigger("default");
    }

    /// <summary>
    /// Registers this object with the back-button controller so the back key reaches BackPressed,
    /// and saves the central timer before freezing time.
    /// </summary>
    public void HUDPause()
    {
        isTapToContinue = true;
        audioController.PlayCommonSound(CommonSounds.Notification);
        BackButtonController.backController.AddSubscriber(this);
        pausePanelAnim.SetTrigger("pause");
        GameController.Controller().DataManager.SaveCentralTimer();
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Mirrors HUDPause: it returns back-key handling to the scene, reloads the saved central timer
    /// and restores normal time.
    /// </summary>
    public void HUDUnPause()
    {
        isTapToContinue = true;
        audioController.PlayCommonSound(CommonSounds.Scroll);
        BackButtonController.backController.AddBackSceneSuscriber();
        pausePanelAnim.SetTrigger("default");
        GameController.Controller().DataManager.LoadCentralTimer();
        Time.timeScale = 1f;
    }

    /// <summary>
    /// The left panel gets the innings summary and the right panel the ball data; UpdateStriker
    /// updates only the right panel.
    /// </summary>
    public void SettingInningsStatus(BallEndData ballEndData)
    {
        leftPanel.SetInningsStatus(ballEndData.inningsInfo);
        rightPanel.UpdateBallEnded(ballEndData);
    }

    public void UpdateStriker(BallEndData ballEnd)
    {
        rightPanel.UpdateBallEnded(ballEnd);
    }

    public void HideBowler()
    {
        rightPanel.HideBowler();
    }

    /// <summary>
    /// At each innings start this resets aggression and sim speed and forces manual lineup mode,
    /// which calls simController, so InitMatchSimUI must already have run.
    /// </summary>
    public void SettingAtStart(InningsStartInfo inningsInfo)
    {
        rightPanel.SetTitleTeamName(inningsInfo.homeTeamName, inningsInfo.awayTeamName);
        rightPanel.ResetAggressionAtInningsStart();
        rightPanel.ResetSimSpeedAtInningsStart();
        SetLineupMode(false);
        leftPanel.SetAtInningsStart(inningsInfo);

        if (inningsInfo.isHomeTeamBatting)
        {
            rightPanel.HomeTeamBatting();
        }
        else
        {
            rightPanel.AwayTeamBatting();
        }
        rightPanel.SetPlayerTeamBatting(inningsInfo.isPlayerBatting);
        ScoreCardAnim.SetTrigger("default");
    }

    public void LastBallStatus(BallStatus ballStatus)
    {
        // i is the number of ball labels on the right panel, so ballOutcome needs at least that
        // many entries; with 6 labels, ballOutcome[0] to [5] are copied.
        for (int i = rightPanel.ball.Length, j = 0; j < i; j++)
        {
            rightPanel.ball[j].text = ballStatus.ballOutcome[j];
        }
    }

    /// <summary>
    /// Hides the score card button, plays the pause animations and fills the card with fresh data
    /// from the controller. It disables HUD pause so the two pause paths can't stack, then freezes
    /// time; UnPauseScene undoes all of this.
    /// </summary>
    public void ShowScoreCard()
    {
        audioController.PlayCommonSound(CommonSounds.ButtonTap);
        leftPanel.scoreCardButton.gameObject.SetActive(false);
        anims.SetTrigger("scoreCardPause");
        ScoreCardAnim.SetTrigger("pause");
        leftPanel.ScoreCardUpdate(simController.GetScoreCardInfo());
        hudPause.interactable = false;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Runs the same steps as ShowScoreCard, spaced by short waits, and freezes time only at the
    /// end.
    /// </summary>
    private IEnumerator ScoreCardShowRoutine()
    {
        anims.SetTrigger("scoreCardPause");
        ScoreCardAnim.SetTrigger("pause");
        yield return Waitings.WAIT_POINT_ONE;
        leftPanel.ScoreCardUpdate(simController.GetScoreCardInfo());
        yield return Waitings.WAIT_POINT_ONE;
        Time.timeScale = 0;
    }

    /// <summary>
    /// Hides the score card button, starts the batsman pick and polls until a button on the
    /// selection panel sets playerSelectionDone. When strikerSelection is true, the return to
    /// simState and its wait are skipped.
    /// </summary>
    public IEnumerator BatsmanSelectionRoutine(NextPlayerData nextPlayerData, bool strikerSelection = false)
    {
        leftPanel.scoreCardButton.gameObject.SetActive(false);
        playerSelection.InitiateBatsmanSelection(nextPlayerData);
        anims.SetTrigger("batsmanSelection");
        while (!playerSelection.playerSelectionDone)
        {
            yield return Waitings.WAIT_POINT_ONE;
        }
        //skip playing the animation for batsman selection at the beginning
        if (!strikerSelection)
        {
            anims.SetTrigger("simState");
            yield return Waitings.WAIT_POINT_FIVE;
        }

        leftPanel.scoreCardButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Unlike batsman selection, this plays the selection animation before filling the boxes, and
    /// it always returns to simState.
    /// </summary>
    public IEnumerator BowlerSelectionRoutine(NextPlayerData nextPlayerData)
    {
        leftPanel.scoreCardButton.gameObject.SetActive(false);
        anims.SetTrigger("bowlerSelection");
        yield return Waitings.WAIT_POINT_ONE;

        playerSelection.InitiateBowlerSelection(nextPlayerData);
        while (!playerSelection.playerSelectionDone)
        {
            yield return Waitings.WAIT_POINT_TWO;
        }
        anims.SetTrigger("simState");
        yield return Waitings.WAIT_POINT_FIVE;
        leftPanel.scoreCardButton.gameObject.SetActive(true);
    }

    /// <summary>
    /// Plays the innings-end animations, waits, then fills the score card with the break data and
    /// takes over the back key. It shows the ad notice for a short time, requests the innings-end
    /// ad, and finally blocks until isTapToContinue turns true.
    /// </summary>
    public IEnumerator InningsBreakRoutine(InningsBreakInfo inningsBreakInfo)
    {
        anims.SetTrigger("inningsEnd");
        ScoreCardAnim.SetTrigger("inningsEnd");
        pausePanelAnim.SetTrigger("default");
        leftPanel.scoreCardButton.gameObject.SetActive(false);
        yield return Waitings.WAIT_POINT_SEVEN;
        leftPanel.ScoreCardUpdate(inningsBreakInfo.scoreCardInfo);
        BackButtonController.backController.AddSubscriber(this);
        adNotifierPanel.SetActive(true);
        yield return Waitings.WAIT_TWO;
        adNotifierPanel.SetActive(false);
        IronSourceAdsController.AdsController.RequestOrShowAdInningsEnd();
        // The flag is cleared only after the ad request, so the back key is blocked only during
        // the final wait.
        isTapToContinue = false;
        while (!isTapToContinue)
        {
            yield return Waitings.END_OF_FRAME;
        }
    }

    public NextPlayerResult GetNextPlayerSelectionResult()
    {
        return playerSelection.GetNextPlayerSelectionResult();
    }

    public void MoveToMinigame()
    {
        anims.SetTrigger("moveToMiniGame");
    }

    public void MoveToSim()
    {
        anims.SetTrigger("simState");
    }

    public void SetAutoBtnEnabled(bool enabled)
    {
        playerSelection.SetAutoBtnEnabled(enabled);
    }

    public void SetPlayWithBtnEnabled(bool enabled)
    {
        playerSelection.SetPlayWithBtnEnabled(enabled);
    }

    /// <summary>
    /// Checks run in order: during the innings-break wait a toast is shown, an open main-menu
    /// confirmation is cancelled, and otherwise the HUD pause is closed.
    /// </summary>
    public void BackPressed()
    {
        if (isTapToContinue == false)
        {
            ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
        }
        else if(gotoMainMenu)
        {
            GoToMainMenuCancel();
        }
        else
        {
            HUDUnPause();
        }
    }
}
