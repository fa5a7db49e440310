/*
 * Runs two public-relations tutorial steps. While the PR step is pending, it hides the activity
 * panel and has the PublicRelation component play the PR agent text, then marks the step done at
 * once. While the vault step is pending, tapping the vault button shows the vault dialogue.
 * Completing that dialogue locks the vault close button and marks the vault step done.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PRGuide : MonoBehaviour, IDialogueUser, IBackButtonSubscriber
{
    public Text prText;
    public PublicRelation publicRelationController;
    public GameObject activityPanel;

    public Button vaultButton;
    public DialogueManager dialogueManager;

    public Button vaultCloseButton;

    void Awake()
    {
        // Overwrites any Inspector value with the PublicRelation on this same GameObject, so that
        // component must be present there.
        publicRelationController = GetComponent<PublicRelation>();
    }

    void Start()
    {
        if (GameController.Controller().DataManager.TutorialController.WillShowPRTutorial())
        {
            activityPanel.SetActive(false);
            BackButtonController.backController.AddSubscriber(this);
            // agentText must be set before StartAgent so the agent plays the tutorial text.
            publicRelationController.agentText = GuidedText.PR;
            publicRelationController.StartAgent();
            GameController.Controller().DataManager.TutorialController.PublicRelationsDone();
        }
        else
        {
            BackButtonController.backController.AddBackSceneSuscriber();
        }

        if (GameController.Controller().DataManager.TutorialController.WillShowPrValut())
        {
            // The listener is added only when the vault step is pending at Start, so later taps
            // keep showing the dialogue until the scene reloads.
            vaultButton.onClick.AddListener(() =>
            {
                BackButtonController.backController.AddSubscriber(this);
                dialogueManager.ShowDialogueInstant(GuidedText.PR_VAULT, this);
            });
        }
        else
        {
            BackButtonController.backController.AddBackSceneSuscriber();
        }
    }

    public void DialogueCompleted()
    {
        // Acts only while the vault step is still pending, so a completion after PRValutDone
        // changes nothing.
        if (GameController.Controller().DataManager.TutorialController.WillShowPrValut())
        {
            vaultCloseButton.interactable = false;
            GameController.Controller().DataManager.TutorialController.PRValutDone();
        }
    }

    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
