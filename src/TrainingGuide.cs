/*
 * Guides the training screen over two dialogue rounds counted by count. The first completion
 * flashes the free slot and locks it and the back button. About 2.4 seconds later, it unlocks the
 * slot with a one-shot listener that unlocks back and shows the second dialogue. The second
 * completion flashes the back button for two seconds and then marks training done; later
 * completions register back-scene handling. Closing the details or completed panels also marks
 * training done.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TrainingGuide : MonoBehaviour, IDialogueUser, IBackButtonSubscriber
{
    public DialogueManager dialogueManager;
    TutorialController tutorialContoller;
    GameController controller;

    int count;

    public Animator freeSlot;
    public Image freeSlotImage;
    public Button freeSlotButton;
    public Animator backButton;
    public Image backImage;

    public Button detailsCloseButton;
    public Button completedCloseButton;

    void Awake()
    {
        controller = GameController.Controller();
        tutorialContoller = controller.DataManager.TutorialController;
        count = 0;
    }

    void Start()
    {
        if (tutorialContoller.WillShowTrainingTutorial())
        {
            BackButtonController.backController.AddSubscriber(this);
            dialogueManager.ShowDialogueInstant(GuidedText.TRAINING, this);

            detailsCloseButton.onClick.AddListener(() =>
            {
                // Either close button can end the step, whether or not the dialogue chain has
                // finished.
                tutorialContoller.TrainingTutorialDone();
            });
            completedCloseButton.onClick.AddListener(() =>
            {
                tutorialContoller.TrainingTutorialDone();
            });

        }
        else
        {
            BackButtonController.backController.AddBackSceneSuscriber();
        }

    }

    public void DialogueCompleted()
    {
        // The first completion is the TRAINING dialogue; the second is TRAINING_2, shown from the
        // free-slot listener.
        count += 1;
        if (count == 1)
        {
            freeSlot.enabled = true;
            freeSlotButton.interactable = false;
            StartCoroutine(StopBlinking());
        }
        else if(count == 2)
        {
            backButton.enabled = true;
            StartCoroutine(Show());
        }
        else
        {
            BackButtonController.backController.AddBackSceneSuscriber();
        }
    }

    IEnumerator Show()
    {
        yield return new WaitForSeconds(2);
        backButton.enabled = false;
        backImage.color = new Color32(255, 255, 255, 255);
        tutorialContoller.TrainingTutorialDone();
    }

    IEnumerator StopBlinking()
    {
        // The back Button sits on the same GameObject as the backButton animator and is locked
        // until the free slot is tapped.
        backButton.gameObject.GetComponent<Button>().interactable = false;
        yield return new WaitForSeconds(2);
        freeSlot.enabled = false;
        freeSlotImage.color = new Color32(255, 255, 255, 255);
        backImage.color = new Color32(255, 255, 255, 255);
        yield return new WaitForSeconds(0.4f);
        freeSlotButton.interactable = true;
        // Declared as null first so the lambda can refer to itself and remove itself on the first
        // tap, showing TRAINING_2 only once.
        UnityAction onFreeSlot = null;
        onFreeSlot = ()=> {
            freeSlotButton.onClick.RemoveListener(onFreeSlot);
            backButton.gameObject.GetComponent<Button>().interactable = true;
            // Re-subscribes so the back key keeps only toasting while the second dialogue is open.
            BackButtonController.backController.AddSubscriber(this);
            dialogueManager.ShowDialogueInstant(GuidedText.TRAINING_2, this);
        };
        freeSlotButton.onClick.AddListener(onFreeSlot);
    }

    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
