/*
 * Panel of Play Games actions. Leaderboard, achievement and sign-out clicks are logged to
 * analytics before acting, and sign-out, close and the back key all hide the panel through
 * CloseThisPanel, which also resets the scene's button states.
 */
using UnityEngine;
using UnityEngine.UI;

public class GPGSHomeSceneController : MonoBehaviour,IBackButtonSubscriber {

    public Button leaderboardButton;
    public Button achievementButton;
    public Button signOut;
    public Button closeButton;
    GameController controller;
    ButtonStateManager stateManager;

    private void Awake()
    {
        // The listeners read controller only when clicked, so assigning it after wiring them still
        // works.
        ButtonInteraction();
        controller = GameController.Controller();
    }

    private void Start()
    {
        // stateManager is set here in Start, so CloseThisPanel depends on Start having already
        // run.
        stateManager = RunTimeBackButton.instance.GetSceneController().GetComponent<ButtonStateManager>();
    }

    void CloseThisPanel()
    {
        gameObject.SetActive(false);
        stateManager.ResetScene();
        BackButtonController.backController.AddBackSceneSuscriber();
    }

    void ButtonInteraction()
    {
        leaderboardButton.onClick.AddListener(()=>{
            RGAnalyticsController.Play_Games("Leaderboard");
            controller.GoToLeaderBoard();
        });

        achievementButton.onClick.AddListener(()=>{
            RGAnalyticsController.Play_Games("Achievement");
            controller.GoToAchievementScene();
        });

        signOut.onClick.AddListener(()=>{
            CloseThisPanel();
            RGAnalyticsController.Play_Games("Signout");
            controller.LogOutGPGS();
        });

        closeButton.onClick.AddListener(()=>{
            CloseThisPanel();
        });
    }

    public void BackPressed() {
        CloseThisPanel();
    }

}
