/*
 * Runs the home screen. Awake caches the UI references, text lists and button listeners. Start
 * then reads the player, team, energy and daily quests from GameController's DataManager, fills
 * the top bar and hands the facility text lists and wing panels to the ButtonStateManager. Picking
 * a facility marks the screen as "in a facility" and swaps the text that the info typewriter
 * cycles through. refreshHomeScene returns everything to the default state. The Android-style back
 * press either resets the facility view or opens the quit pop-up, and data is saved on pause and
 * reloaded on resume.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Linq;
using CoreData;

/// <summary>
/// Implements IBackButtonSubscriber so that BackButtonController can call BackPressed once this
/// object has subscribed in Start.
/// </summary>
public class HomeSceneController : MonoBehaviour, IBackButtonSubscriber
{
    //Singleton Controller
    public static HomeSceneController instance;
    // Initiates Canvas
    public GameObject homeScenePanel;

    // Initiate main and child images
    public Image countryFlag;
    public Text playerName;
    public Text teamName;
    public Button dailyQuest;
    public Button settings;
    public GameObject settingsPanel;
    private Button shop;
    private Button backButton;
    public Button fbButtons;
    public Button fbLoginButton;
    private GameObject buttonPanel;
    private GameObject buttonPanel2;
    private GameObject hudPanel;
    public GameObject questPanel;
    public GameObject dailyDownBar;
    private Button enter;
    private Button upgrade;
    private Button enter2;
    private Button upgrade2;
    private Button quit;
    public Button userStatButton;
    /// <summary>
    /// Holds null when no facility is chosen, the facility name passed to FacilityClicked, or
    /// "GAMESHOP" after the shop is tapped.
    /// </summary>
    public string selectedFacility;
    /// <summary>
    /// The list of strings the typewriter coroutine shows in infoText; refreshHomeScene resets it
    /// to defaultList.
    /// </summary>
    public List<string> showList;
    private Text coinAmount;
    private Text pechaniumAmount;
    private Text energyAmount;
    private Image energyFill;

    private GamePlayer player;
    private GameController gameController;
    private FacebookManager facebook;
    private Energy energy;
    private ITeam team;

    public GameObject userStatPanel;

    private Text infoText;

    // Typewriter texts
    private List<string> merchandiseTextList;
    private List<string> trainingTextList;
    private List<string> stadiumTextList;
    private List<string> prTextList;
    private List<string> clubHouseTextList;
    private List<string> defaultList;
    private List<Quest> dailyQuests;
    private FacilityStateDetails rightWing;
    private FacilityStateDetails leftWing;
    private Animator dailyQuestAnimator;
    private Animator shopAnimator;
    private Animator buttonPanelAnimator;
    private Animator buttonPanel2Animator;

    public GameObject gpgsPanel;

    private IAudioController audioController;

    private DateChecker checker;
    /// <summary>
    /// Animator trigger names are hashed once, so SetTrigger calls avoid a string lookup each time.
    /// </summary>
    private static readonly int anim_first_blink = Animator.StringToHash("fast_blink");
    private static readonly int anim_reverse = Animator.StringToHash("reverse");
    public Button gpgsButton;
    public GameObject upgradePanel;
    private UpgradeController upgradeController;

    public HomeHud homeHudController;
    /// <summary>
    /// Starts true, so the first refreshHomeScene plays the "hide" trigger on both wing panels.
    /// </summary>
    private bool isButtonPanelOn = true;
    public GameObject gameQuitPopUp;

    public Button helpButton;
    public GameObject helpSection;
    public BoardObjectiveHS boardObjective;
  
    private Button boardObjectiveButton;
 
    private ButtonStateManager stateManager;
    public Text battingRating;
    public Text BowlingRating;

    /// <summary>
    /// Chooses what BackPressed does: true resets the facility view, false opens the quit pop-up.
    /// </summary>
    bool isFacilityOn;
    public HourlyBonusController hourlyBonusController;
    public Button merchandiseTemp;


    private void Awake()
    {
        // Each new instance overwrites the static reference, so it always points at the most
        // recently awakened controller.
        instance = this;
        stateManager = GetComponent<ButtonStateManager>();
        audioController = AudioController.GetAudioController();
        facebook = FacebookManager.instance;
        // The Button sits on the same GameObject as boardObjective, which must be assigned in the
        // Inspector before Awake runs.
        boardObjectiveButton = boardObjective.GetComponent<Button>();
        initializeInfoTexts();

        // Must run before ButtonEventListener, because the shop and quit buttons it wires are only
        // found here by hierarchy index.
        InitializeUI();
        ButtonEventListener();
    }

    void Start()
    {
        gameController = GameController.Controller();
        // Saves all game data each time the home scene starts.
        gameController.DataManager.SaveData();
        
        energy = GameController.Controller().DataManager.GamePlayer.Energy;
        player = gameController.DataManager.GamePlayer;
        if (team == null)
        {
            team = gameController.DataManager.TeamManager.getTeam(player.TeamId);
        }
        dailyQuests = gameController.DataManager.QuestCollection.DailyQuests;
        showList = new List<string>();

        // Needs player and team set just above, because it reads their names, inventory and best
        // eleven.
        UpdateUI();
        // Assigned before refreshHomeScene, which calls
        // upgradeController.SetHomeSceneController(this).
        upgradeController = upgradePanel.GetComponent<UpgradeController>();
        refreshHomeScene();
        selectedFacility = null;

        // The home panel's intro animation plays only when the GameController flag is set;
        // gotoShop clears that flag before leaving for the shop.
        if (gameController.IsShowHomescene)
            homeScenePanel.GetComponent<Animator>().enabled = true;
        else
            homeScenePanel.GetComponent<Animator>().enabled = false;
        // refreshHomeScene has already set showList to defaultList, so the default texts start
        // typing here.
        showInfoText();

        ResetBackButtonBools();
        BackButtonController.backController.AddSubscriber(this);
        BackButtonController.backController.AddBackSceneSuscriber();

        // Tries the Google Play Games login automatically only when the user is not authenticated
        // and the controller's flag says no attempt was made yet.
        if (!Social.localUser.authenticated && !gameController.GpgsLoginTriedOnce)
        {
            gameController.LogInToGPGS();
        }

        // The state manager receives the text lists, both wing panels and the upgrade controller,
        // then sets the initial interactable state of the facility buttons.
        stateManager.Initiate(GenerateStateManagerData());
        stateManager.UpdateStartingButtonStates();
        gameController.DataManager.BoardOfDirectors.CheckCompletion();
    
        audioController.PlayRegularBackground();

        GreedyGameFetchController.greedyGame.GetGreedySprite();
        // Keeps the device screen from dimming or sleeping while this scene is open.
        Screen.sleepTimeout = (int)SleepTimeout.NeverSleep;
        merchandiseTemp.onClick.AddListener(()=> {

            ToastMessageScript.toast.showToastOnUiThread("This Feature is under Development.");
        });
    }

    private StateManagerData GenerateStateManagerData()
    {
        return new StateManagerData()
        {
            stadiumTextList = stadiumTextList,
            trainingTextList = trainingTextList,
            merchandiseTextList = merchandiseTextList,
            prTextList = prTextList,
            clubHouseTextList = clubHouseTextList,
            leftPanel = leftWing,
            rightPanel = rightWing,
            upgradeController = upgradeController

        };
    }

    /// <summary>
    /// Initialize UI elements
    /// <para> Called on Awake() </para>
    /// </summary>
    void InitializeUI()
    {
        // Every lookup below depends on the child order in the scene hierarchy; reordering
        // children breaks them. For example, coinAmount is child 2 of child 0 of the HUD panel,
        // which is itself child 0 of child 0 of homeScenePanel.
        hudPanel = homeScenePanel.transform.GetChild(0).transform.GetChild(0).gameObject;
        coinAmount = hudPanel.transform.GetChild(0).GetChild(2).GetComponent<Text>();
        pechaniumAmount = hudPanel.transform.GetChild(0).GetChild(3).GetComponent<Text>();
        energyAmount = hudPanel.transform.GetChild(0).GetChild(4).GetChild(0).GetChild(1).GetComponent<Text>();
        energyFill = hudPanel.transform.GetChild(0).GetChild(4).GetChild(0).GetChild(0).GetComponent<Image>();
        quit = hudPanel.transform.GetChild(2).GetComponent<Button>();
        shop = homeScenePanel.transform.GetChild(0).transform.GetChild(1).GetChild(5).GetComponent<Button>();
        buttonPanel = homeScenePanel.transform.GetChild(0).transform.GetChild(6).gameObject;
        // The right wing's FacilityStateDetails is on the same object as buttonPanel (child 6);
        // the left wing likewise shares buttonPanel2 (child 7).
        rightWing = homeScenePanel.transform.GetChild(0).GetChild(6).GetComponent<FacilityStateDetails>();
        buttonPanel2 = homeScenePanel.transform.GetChild(0).transform.GetChild(7).gameObject;
        leftWing = homeScenePanel.transform.GetChild(0).GetChild(7).GetComponent<FacilityStateDetails>();
        infoText = homeScenePanel.transform.GetChild(0).GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>();
        dailyQuestAnimator = dailyQuest.GetComponent<Animator>();
        buttonPanelAnimator = buttonPanel.GetComponent<Animator>();
        buttonPanel2Animator = buttonPanel2.GetComponent<Animator>();
        shopAnimator = shop.GetComponent<Animator>();
    }

    void initializeInfoTexts()
    {
        defaultList = Info.DefaultTexts();
        stadiumTextList = Info.StadiumTexts();
        trainingTextList = Info.TrainingTexts();
        merchandiseTextList = Info.MerchandiseTexts();
        prTextList = Info.PublicRelationTexts();
        clubHouseTextList = Info.ClubHouseTexts();
    }


    /// <summary>
    /// Marks a facility as open so that a back press resets the view instead of quitting. Setting
    /// isButtonPanelOn lets the next refreshHomeScene hide the panels, and showInfoText restarts
    /// the typewriter on the facility's texts.
    /// </summary>
    public void FacilityClicked(string facilityName, List<string> textList)
    {
        isFacilityOn = true;
        isButtonPanelOn = true;
        audioController.PlayHomeScreenSounds(HomeScreenSounds.FacilityAppear);
        selectedFacility = facilityName;
        showList = textList;
        showInfoText();
    }

    /// <summary>
    /// Button event listeners
    /// <para> Called on Awake() </para>
    /// </summary>
    void ButtonEventListener()
    {
        fbButtons.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.Scroll);
            facebookButtonClicked();
        });

        settings.onClick.AddListener(delegate
        {
            SettingsButtonFunction();
            FirebaseAnalytics.SettingsButtonPressed();
        });

        fbLoginButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            StartCoroutine(facebookLoginFromHome());
        });

        // Marks the shop as the selected facility and enables its Animator, then gotoShop switches
        // scene after a short delay.
        shop.onClick.AddListener(() =>
        {
            audioController.PlayHomeScreenSounds(HomeScreenSounds.FacilityAppear);
            selectedFacility = "GAMESHOP";
            shopAnimator.enabled = true;
            shop.interactable = true;
            StartCoroutine(gotoShop());
        });
        dailyQuest.onClick.AddListener(() =>
        {
            FirebaseAnalytics.EntryDailyQuest("0");
            audioController.PlayCommonSound(CommonSounds.Scroll);
            // The quest panel is registered for back presses before it is shown, and Refresh
            // rebuilds its content each time it opens.
            BackButtonController.backController.AddSubscriber(questPanel.GetComponent<QuestController>());
            questPanel.SetActive(true);
            questPanel.GetComponent<QuestController>().Refresh();
        });

        // Requests or shows the exit ad, then opens the quit confirmation pop-up rather than
        // quitting at once.
        quit.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.Scroll);
			IronSourceAdsController.AdsController.RequestOrShowAdExitGame();
            QuitApplication();
        });

        userStatButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.Scroll);
            FirebaseAnalytics.StatButtonPressed();
            BackButtonController.backController.AddSubscriber(userStatPanel.GetComponent<UserStatUI>());
            userStatPanel.gameObject.SetActive(true);
        });

        helpButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.Scroll);
            helpSection.SetActive(true);
            BackButtonController.backController.AddSubscriber(helpSection.GetComponent<HelpSection>());
        });

        gpgsButton.onClick.AddListener(() =>
        {
            GPGSLogin();
        });

        // This button only shows a toast message; it does not open any panel.
        boardObjectiveButton.onClick.AddListener(()=> {
            ToastMessageScript.toast.showToastOnUiThread("Board objective rewards will be given at the end of the season");
        });
    }

    /// <summary>
    /// If the user is not signed in, a tap only starts the login. A later tap, once authenticated,
    /// opens the GPGS panel and registers it for back presses.
    /// </summary>
    void GPGSLogin()
    {
        if (!Social.localUser.authenticated)
        {
            gameController.LogInToGPGS();
        }
        else
        {
            audioController.PlayCommonSound(CommonSounds.Scroll);
            gpgsPanel.SetActive(true);
            BackButtonController.backController.AddSubscriber(gpgsPanel.GetComponent<GPGSHomeSceneController>());
        }
    }

    /// <summary>
    /// Blocks the facility buttons and the daily quest button while the Facebook login button is
    /// shown; EnableButtons undoes this.
    /// </summary>
    void DisableButtons()
    {
        stateManager.AllButtonsDeactive();
        dailyQuest.interactable = false;
    }

    void EnableButtons()
    {
        stateManager.AllButtonsActive();
        dailyQuest.interactable = true;
    }


    //Button Functions here below
    public void BUttonClickedEnter()
    {
        stateManager.EnterFacility();
    }

    public void BUttonClickedUpgrade()
    {
        stateManager.UpgradeFacility();
    }

    /// <summary>
    /// Returns the screen to the no-facility state: buttons restored, Facebook login button hidden,
    /// default texts, wing panels hidden if open. It then re-checks quests, the board objective,
    /// the state manager and the hourly bonus.
    /// </summary>
    public void refreshHomeScene()
    {
        stateManager.UpdateStartingButtonStates();
        fbButtons.interactable = true;
        dailyQuest.interactable = true;
        fbLoginButton.gameObject.SetActive(false);
        selectedFacility = null;
        showList = defaultList;
        if (isButtonPanelOn)
            PanelReverse();
        checkForQuestCompletion();
        boardObjective.Initiate();
        upgradeController.SetHomeSceneController(this);
        stateManager.Reinitiate();
        hourlyBonusController.UpdateHourlyBonus();
    }


    void CheckForMerchandise()
    {

    }
    /// <summary>
    /// The down bar is hidden first and shown again only if some quest is completed but not
    /// collected. Each such quest also fires the blink trigger and saves the daily quests, so two
    /// ready quests mean two triggers and two saves.
    /// </summary>
    void checkForQuestCompletion()
    {
        dailyDownBar.SetActive(false);
        for (int i = 0; i < dailyQuests.Count; i++)
        {
            if (!dailyQuests[i].IsCollected && dailyQuests[i].IsCompleted(GameController.Controller().DataManager.EventManager))
            {
                dailyDownBar.SetActive(true);
                dailyQuestAnimator.SetTrigger(anim_first_blink);
                GameController.Controller().DataManager.SaveDailyQuest();

            }
        }
    }

    /// <summary>
    /// Plays "hide" on both wing panels and records that they are off, so refreshHomeScene won't
    /// trigger it twice.
    /// </summary>
    public void PanelReverse()
    {
        buttonPanelAnimator.SetTrigger("hide");
        buttonPanel2Animator.SetTrigger("hide");
        isButtonPanelOn = false;
    }

    void MakeFalse()
    {
        buttonPanel.gameObject.SetActive(false);
        buttonPanel2.gameObject.SetActive(false);
    }

    /// <summary>
    /// Uses three cases. With Facebook data ready it goes straight to the Facebook scene. Otherwise
    /// the first tap shows the login button and disables the other buttons, and a second tap hides
    /// it again, clears the facility flag and re-enables the buttons.
    /// </summary>
    void facebookButtonClicked()
    {
        isFacilityOn = true;
        if (facebook.IsDataReady())
        {
            gameController.GoToFacebook();
        }
        else if (!fbLoginButton.gameObject.activeInHierarchy)
        {
            fbLoginButton.gameObject.SetActive(true);
            audioController.PlayHomeScreenSounds(HomeScreenSounds.FacilityAppear);
            DisableButtons();
        }
        else
        {
            fbLoginButton.gameObject.SetActive(false);
            ResetBackButtonBools();
            EnableButtons();
        }
    }
    /// <summary>
    /// Animates text in infoText
    /// </summary>
    /// <param name="txt"></param>
    /// <param name="textList"></param>
    /// <returns></returns>
    IEnumerator typeWriter(Text txt, List<string> textList)
    {
        // Shows each string one character at a time, pauses 1.3 s, then moves to the next string.
        // It stops after the last string, and an empty list leaves the text unchanged. For "ab c",
        // infoText shows "a", "ab", "ab ", "ab c". The waits are shorter than a frame, so in
        // practice each character takes about one frame.
        int count = 0;
        while (count < textList.Count)
        {
            string c = textList[count];

            for (int i = 1; i < c.Length + 1; i++)
            {
                txt.text = c.Substring(0, i);
                // Tests the character just revealed (index i - 1) to give spaces the slightly
                // longer wait.
                if (c.Substring(i - 1, 1) == " ")
                {
                    yield return new WaitForSeconds(0.0005f);
                }
                else
                {
                    yield return new WaitForSeconds(0.0002f);
                }
            }
            yield return new WaitForSeconds(1.3f);
            count++;
        }
    }

    /// <summary>
    /// Connect to Fb from Button
    /// </summary>
    /// <returns></returns>
    IEnumerator facebookLoginFromHome()
    {
        // If not connected yet, starts the Facebook connection, waits a fixed 3 s, hides the login
        // button and checks only once. A connection slower than 3 s is reported as a failed login.
        if (!facebook.IsDataReady())
        {
            facebook.ConnectToFacebook();
            yield return new WaitForSeconds(3);
            fbLoginButton.gameObject.SetActive(false);
            if (facebook.IsDataReady())
            {
                gameController.GoToFacebook();
            }
            else
            {
                Debug.Log("Log in Failed");
            }
        }
        else
        {
            gameController.GoToFacebook();
        }

        yield return new WaitForEndOfFrame();
    }


    public void showInfoText()
    {
        // StopAllCoroutines stops every coroutine on this component, not just a running
        // typewriter, so a pending gotoShop or facebookLoginFromHome is also cancelled.
        StopAllCoroutines();
        StartCoroutine(typeWriter(infoText, showList));
    }

    void showTypewriter()
    {
        StartCoroutine(typeWriter(infoText, showList));
    }

    IEnumerator gotoShop()
    {
        // Waits 0.2 s after the shop button's Animator was enabled, then sets the shop to its
        // default state with the home scene as the return target and loads the shop.
        yield return new WaitForSeconds(0.2f);
        gameController.IsShowHomescene = false;
        gameController.DataManager.ShopCollection.ShopState = ShopState.DEFAULT;
        gameController.DataManager.ShopCollection.ShopReference = Scenes.HOME_SCENE;
        gameController.GoToShop();
    }


    /// <summary>
    /// Updates Player Info @ TopBar
    /// </summary>
    public void UpdateUI()
    {
        playerName.text = player.Name;
        teamName.text = team.Name;
        coinAmount.text = player.Inventory.TotalCoin.ToString();
        pechaniumAmount.text = player.Inventory.TotalPechanium.ToString();
        energyAmount.text = player.Energy.CurrentEnergy.ToString();
        // The bar assumes a maximum of 100 energy; multiplying by 1.0f forces float division, so
        // 45 energy gives a fill of 0.45 instead of integer 0.
        energyFill.fillAmount = GameController.Controller().GetPlayerEnergy().CurrentEnergy * 1.0f / 100;
        countryFlag.sprite = SpriteManager.spriteManager.GetCountryFlag(player.PlayingCountry);
        UpdateHud();
        // Both ratings are plain sums over the player ids in the team's best eleven.
        battingRating.text = PlayerTeamBattingRating(team.BestEleven).ToString();
        BowlingRating.text = PlayerTeamBowlingRating(team.BestEleven).ToString();
    }

    public void UpdateHud()
    {
        homeHudController.UpdateInventoryPanel();
    }

    /// <summary>
    /// Exit Application
    /// </summary>
    private void QuitApplication()
    {
        gameQuitPopUp.SetActive(true);
        BackButtonController.backController.AddSubscriber(gameQuitPopUp.GetComponent<GameQuit>());
    }

    /// <summary>
    /// Open Settings Screen
    /// </summary>
    public void SettingsButtonFunction()
    {
        audioController.PlayCommonSound(CommonSounds.Scroll);
        settingsPanel.gameObject.SetActive(true);

        BackButtonController.backController.AddSubscriber(settingsPanel.GetComponent<SettingsController>());
    }
    /// <summary>
    /// Clears the facility flag so the next back press opens the quit pop-up.
    /// </summary>
    public void ResetBackButtonBools()
    {
        isFacilityOn = false;
    }
    /// <summary>
    /// Defines what to do when back button pressed
    /// </summary>
    public void BackPressed()
    {
        // Inside a facility, the state manager resets the scene view. Otherwise, the back press
        // acts like the quit button. Either way the flag is cleared afterwards.
        if (isFacilityOn) {
            stateManager.ResetScene();
            }
        else {
			IronSourceAdsController.AdsController.RequestOrShowAdExitGame();
            QuitApplication();

            }
        ResetBackButtonBools();
    }

    /// <summary>
    /// Adds each best-eleven player's batting rating, looked up by id; an empty list gives 0, and
    /// ratings 30, 40 and 50 give 120.
    /// </summary>
    private int PlayerTeamBattingRating(List<int> bestEleven)
    {
        int rating = 0;

        for (int i = 0; i < bestEleven.Count; i++)
        {
            IPlayer player = GetPlayer(bestEleven[i]);
            rating = rating + player.PlayerSkill.getBattingRating();
        }

        return rating;
    }

    /// <summary>
    /// Same summation as the batting rating but over bowling ratings.
    /// </summary>
    private int PlayerTeamBowlingRating(List<int> bestEleven)
    {
        int rating = 0;

        for (int i = 0; i < bestEleven.Count; i++)
        {
            IPlayer player = GetPlayer(bestEleven[i]);
            rating = rating + player.PlayerSkill.getBowlingRating();
        }

        return rating;
    }

    IPlayer GetPlayer(int id)
    {
        return gameController.DataManager.PlayerManager.getPlayer(id);
    }


    /// <summary>
    /// Saves all data when the app goes to the background and reloads it when the app returns.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused) {
            GameController.Controller().DataManager.SaveData();
            }
        else
        {
            GameController.Controller().DataManager.LoadData();
        }
    }
}
