/*
 * Guides the league home screen. While the league-standing step is pending, tapping the standing
 * button shows its dialogue until one dialogue has completed, and closing the standings also marks
 * the step done. During the guided-match step the scene's back button is locked and the back key
 * shows only a toast. Otherwise back-scene handling is registered instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LeagueHomeGuide : MonoBehaviour, IDialogueUser, IBackButtonSubscriber
{
    public DialogueManager dialogueManager;
    TutorialController tutorialContoller;
    GameController controller;

    public Button standingButton;
    public Button standingBack;

    bool showComplete;

    public Button sceneBack;

    void Awake()
    {
        controller = GameController.Controller();
        tutorialContoller = controller.DataManager.TutorialController;
    }

    void Start()
    {
        if (tutorialContoller.WillShowLeagueStanding())
        {
            BackButtonController.backController.AddSubscriber(this);

            standingButton.onClick.AddListener(() =>
            {
                // showComplete is set by DialogueCompleted, so later taps on the standing button
                // show nothing.
                if (!showComplete)
                {
                    BackButtonController.backController.AddSubscriber(this);
                    dialogueManager.ShowDialogueInstant(GuidedText.LEAGUE_STANDING, this);
                }
            });

            standingBack.onClick.AddListener(() =>
            {
                tutorialContoller.LeagueStandingDone();
            });
        }

        // Checked independently of the standing step, so both the standing listeners and the
        // guided-match lock can apply on the same load.
        if (tutorialContoller.WillShowGuidedMatch())
        {
            sceneBack.interactable = false;
            BackButtonController.backController.AddSubscriber(this);
        }
        else
        {
            BackButtonController.backController.AddBackSceneSuscriber();
        }
    }

    /// <summary>
    /// Marks the step done and re-subscribes to the back key, so it keeps only showing a toast
    /// after the dialogue closes.
    /// </summary>
    public void DialogueCompleted()
    {
        showComplete = true;
        tutorialContoller.LeagueStandingDone();
        BackButtonController.backController.AddSubscriber(this);
    }

    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
