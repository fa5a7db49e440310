/*
 * Shows the merchandise tutorial dialogue on entry while that step is pending, with the back key
 * replaced by a toast; otherwise it registers back-scene handling. DialogueCompleted is empty, so
 * closing the dialogue changes no tutorial state here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MerchandiseGuide : MonoBehaviour, IDialogueUser, IBackButtonSubscriber
{
    public DialogueManager dialogueManager;
    TutorialController tutorialContoller;
    GameController controller;

    void Awake()
    {
        controller = GameController.Controller();
        tutorialContoller = controller.DataManager.TutorialController;
    }

    void Start()
    {
        if (tutorialContoller.WillShowMerchandiseTutorial())
        {
            BackButtonController.backController.AddSubscriber(this);
            dialogueManager.ShowDialogueInstant(GuidedText.MERCHANDISE, this);
        }
        else
        {
            BackButtonController.backController.AddBackSceneSuscriber();
        }
    }

    public void DialogueCompleted()
    {
    }

    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
