/*
 * Shows the world-ranking tutorial dialogue on entry while that step is pending, with the back key
 * replaced by a toast, and marks the step done when the dialogue completes. Unlike the other
 * guides, it registers no back-scene handling when the step is not pending.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WorldRankingGuide : MonoBehaviour, IDialogueUser, IBackButtonSubscriber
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
        if (tutorialContoller.WillShowWorldRanking())
        {
            BackButtonController.backController.AddSubscriber(this);
            dialogueManager.ShowDialogueInstant(GuidedText.WORLD_RANKING, this);
        }

    }

    public void DialogueCompleted()
    {
        tutorialContoller.WorldRankingDone();
    }

    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
