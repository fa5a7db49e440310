using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main menu: continue the saved career, start a new game, or send feedback. Back asks
/// whether to quit.
/// </summary>
public class MainMenuController : MonoBehaviour, IBackButtonSubscriber
{
    public Button continueButton;
    public Button newGameButton;
    public Button feedbackButton;

    public GameObject feedbackPanel;
    public InputField feedbackText;
    public Button sendButton;
    public Button closeButton;

    public GameObject gameQuitPopUp;

    private GameController controller;
    private IAudioController audioController;

    void Awake()
    {
        controller = GameController.Controller();
        audioController = AudioController.GetAudioController();
    }

    void Start()
    {
        // Continue is offered only once a career has been saved.
        continueButton.gameObject.SetActive(controller.DataManager.dataSaved);
        feedbackPanel.SetActive(false);

        continueButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            RGAnalyticsController.ContinuePressed();
            controller.GoToDataLoadingScene();
        });

        // A new game begins with the tutorial, which can be skipped there; it leads on to the
        // creation of the career.
        newGameButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            RGAnalyticsController.NewGamePressed(false);
            controller.GoToStandaloneTutorial();
        });

        feedbackButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            feedbackText.text = string.Empty;
            feedbackPanel.SetActive(true);
        });

        sendButton.onClick.AddListener(() =>
        {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            RGAnalyticsController.FeedBackPressed(true, feedbackText.text);
            feedbackPanel.SetActive(false);
        });

        closeButton.onClick.AddListener(() =>
        {
            CloseFeedback();
        });

        BackButtonController.backController.AddSubscriber(this);
    }

    void CloseFeedback()
    {
        audioController.PlayCommonSound(CommonSounds.BackButton);
        RGAnalyticsController.FeedBackPressed(false);
        feedbackPanel.SetActive(false);
    }

    /// <summary>
    /// Back closes the feedback panel when it is open; otherwise it asks whether to quit.
    /// </summary>
    public void BackPressed()
    {
        if (feedbackPanel.activeSelf)
        {
            CloseFeedback();
        }
        else
        {
            gameQuitPopUp.SetActive(true);
            BackButtonController.backController.AddSubscriber(gameQuitPopUp.GetComponent<GameQuit>());
        }
    }
}
