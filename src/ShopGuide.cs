/*
 * Walks the player through the shop. While the shop step is pending, it locks the two buy buttons,
 * next and back, shows the shop dialogue and waits for the collect button. Collecting shows a
 * follow-up dialogue, unlocks back, marks both the shop and card-selection steps done, and flashes
 * back to lead the player out. DialogueCompleted is empty, so progress depends only on the collect
 * tap.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class ShopGuide : MonoBehaviour, IDialogueUser, IBackButtonSubscriber
{
    public DialogueManager dialogueManager;
    TutorialController tutorialContoller;
    GameController controller;

    public Button nextButton;
    public Button buy2;
    public Button buy3;
    public Button collectButton;
    public Button backButton;
    public Animator backAnim;

    void Awake()
    {
        controller = GameController.Controller();
        tutorialContoller = controller.DataManager.TutorialController;
    }

    void Start()
    {
        if(tutorialContoller.WillShowShopTutorial())
        {
            buy2.interactable = false;
            buy3.interactable = false;
            nextButton.interactable = false;
            backButton.interactable = false;
            BackButtonController.backController.AddSubscriber(this);
            dialogueManager.ShowDialogueInstant(GuidedText.SHOP, this);

            collectButton.onClick.AddListener(() =>
            {
                // Re-subscribes so the back key still only toasts while the follow-up dialogue is
                // open.
                BackButtonController.backController.AddSubscriber(this);
                dialogueManager.ShowDialogueInstant(GuidedText.SHOP_NEXT, this);

                backButton.interactable = true;

                controller.DataManager.TutorialController.ShopTutorialDone();
                controller.DataManager.TutorialController.CardSelectionDone();

                backAnim.enabled = true;
                // Uses the trigger name as a string; the other guides hash the same name.
                backAnim.SetTrigger("GuidedFlash");
            });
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
