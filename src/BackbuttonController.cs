/*
 * Turns the Escape key into a call on a single registered IBackButtonSubscriber, with a cooldown
 * so that one press does not fire on every frame. Update polls the key each frame, calls
 * BackPressed, then disables handling and counts frames until it re-enables. Scenes register
 * either directly through AddSubscriber or through AddBackSceneSuscriber, which picks the
 * controller component from the object exposed by RunTimeBackButton according to the active
 * scene's name.
 */
using CoreData;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButtonController : MonoBehaviour
{
    Scene scene;
    string sceneName;
    GameObject initGameObject;
    /// <summary>
    /// Holds one subscriber at a time; AddSubscriber replaces it and RemoveSubscriber clears it.
    /// </summary>
    IBackButtonSubscriber subscriber;
    CoreData.ITimerSubscriber timer;
    ICentralTimer centralTimer;
    public bool backButtonEnabled;
    /// <summary>
    /// While true, Escape is ignored; it is cleared in Awake and at the end of
    /// AddBackSceneSuscriber.
    /// </summary>
    public bool tutorialRemaining;
    string timing = "BackButtonDelay";
    int frameCount;
    public static BackButtonController backController;
    GameController controller;
    

    private void Awake()
    {
        // The static reference points at whichever instance ran Awake last.
        backController = this;
        subscriber = null;        
        centralTimer = CentralTimer.GetCentralTimer();
        tutorialRemaining = false;
        // GameController is not fetched in the Splash scene.
        if (SceneManager.GetActiveScene().name != "Splash") {
            controller = GameController.Controller();
        }
        
    }

   
    // Start is called before the first frame update
    void Start()
    {        
        backButtonEnabled = true;

    }

    // Update is called once per frame
    void Update()
    {
        if(backButtonEnabled && !tutorialRemaining)
        {
            // GetKey stays true while the key is held, so a held key fires again each time the
            // cooldown ends.
            if (Input.GetKey(KeyCode.Escape))
            {
                // With no subscriber, the press is ignored and no cooldown starts.
                if (subscriber != null)
                { 
                    subscriber.BackPressed();
                    backButtonEnabled = false;
                    frameCount = 0;
                }

            }
        }

        if (!backButtonEnabled)
        {
            // Cooldown lasts about one second at the target rate: with targetFrameRate 60,
            // frameCount climbs from 0 to 61 and the next frame re-enables, 62 Update calls after
            // the press. A negative targetFrameRate fails this check at once, so handling
            // re-enables on the next frame.
            if(frameCount <= Application.targetFrameRate)
            {
                frameCount = frameCount + 1;
            }
            else
            {
                backButtonEnabled = true;
                frameCount = 0;
            }

        }
        
    }

    public void AddSubscriber(IBackButtonSubscriber subscriber)
    {
        this.subscriber = subscriber;
    }

    public void RemoveSubscriber()
    {
        subscriber = null;
    }

    public void GetCurrentScene()
    {
        scene = SceneManager.GetActiveScene();
        sceneName = scene.name;
        // If no RunTimeBackButton exists, initGameObject keeps its previous value.
        if (RunTimeBackButton.instance != null)
        {
            initGameObject = RunTimeBackButton.instance.GetSceneController();
        }

    }

    public void EnableBackButton()
    {
        backButtonEnabled = true;
    }

    public void DisableBackButton()
    {
        backButtonEnabled = false;
    }

    public void AddBackSceneSuscriber()
    {
        GetCurrentScene();
        // Each branch registers that scene's controller component on the static instance; a scene
        // name that matches no branch leaves the current subscriber unchanged.
        if(sceneName == Scenes.WORLD_RANK)
        {
            backController.AddSubscriber(initGameObject.GetComponent<WorldRanking>());
        }
        else if (sceneName == Scenes.LEAGUE_HOME)
        {
            backController.AddSubscriber(initGameObject.GetComponent<LeagueHome>());
        }
        else if (sceneName == Scenes.MAIN_MENU)
        {
            backController.AddSubscriber(initGameObject.GetComponent<MainMenuController>());
        }
        else if (sceneName == Scenes.SQUAD_SELECTION)
        {
            backController.AddSubscriber(initGameObject.GetComponent<SquadSceneController>());
        }
        else if (sceneName == Scenes.CLUB_HOUSE)
        {
            backController.AddSubscriber(initGameObject.GetComponent<ClubHouseMainController>());
        }
        else if (sceneName == Scenes.TEAM_MANAGEMENT)
        {
            backController.AddSubscriber(initGameObject.GetComponent<TeamManagementController>());
        }
        else if (sceneName == Scenes.SELL_PLAYER)
        {
            backController.AddSubscriber(initGameObject.GetComponent<SellSegmentController>());
        }
        else if (sceneName == Scenes.BUY_PLAYER)
        {
            backController.AddSubscriber(initGameObject.GetComponent<BuyPlayerController>());
        }
        else if (sceneName == Scenes.TRAINING)
        {
            backController.AddSubscriber(initGameObject.GetComponent<TrainingControllers>());
        }
        else if (sceneName == Scenes.MERCHANDISE)
        {
            backController.AddSubscriber(initGameObject.GetComponent<MerchandiseControllerNew>());
        }
        else if (sceneName == Scenes.PUBLIC_RELATION)
        {
            backController.AddSubscriber(initGameObject.GetComponent<PublicRelation>());
        }
        else if (sceneName == Scenes.SHOP_SCENE)
        {
            backController.AddSubscriber(initGameObject.GetComponent<ShopManager>());
        }
        else if (sceneName == Scenes.HOME_SCENE)
        {
            backController.AddSubscriber(initGameObject.GetComponent<HomeSceneController>());
            // The home scene controller also has its back-button flags reset after it is
            // registered.
            initGameObject.GetComponent<HomeSceneController>().ResetBackButtonBools();
        }
        else if (sceneName == Scenes.ACHIEVEMENTS)
        {
            backController.AddSubscriber(initGameObject.GetComponent<AchievementSceneController>());
        }
        else if (sceneName == Scenes.LEADERBOARD)
        {
            backController.AddSubscriber(initGameObject.GetComponent<LeaderBoardController>());
        }
        else if (sceneName == Scenes.CARD_SELECTION)
        {
            backController.AddSubscriber(initGameObject.GetComponent<GameCardSelectionController>());
        }
        else if (sceneName == Scenes.TOSS_SELECTION)
        {
            backController.AddSubscriber(initGameObject.GetComponent<TossControllerNew>());
        }
        else if (sceneName == Scenes.MATCH_END_RESULT)
        {
            backController.AddSubscriber(initGameObject.GetComponent<MatchEndController>());
        }
        else if (sceneName == Scenes.MATCH_SIM)
        {
            // In the match simulation, the subscriber depends on whether the sim UI is active;
            // otherwise the minigame UI controller's static instance receives back presses.
            if (initGameObject.GetComponent<MatchSimTemp>().simUIActivated)
            {
                backController.AddSubscriber(initGameObject.GetComponent<MatchSimTemp>());
            }
            else
            {
                backController.AddSubscriber(MinigameUIController.uiController);
            }
        }
        // Clearing this lets Update handle Escape again.
        tutorialRemaining = false;
    }
}
