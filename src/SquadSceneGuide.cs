/*
 * Steps through a chain of squad-scene dialogues, using counter to count DialogueCompleted calls.
 * Completions 1, 3 and 6 each flash one element for two seconds and then reset it to opaque white.
 * After one more second, the first two show the next dialogue; the last marks the squad step done
 * and unlocks continue. Other completions only re-subscribe to the back key. The continue button
 * stays locked and dimmed from Start until that last step.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SquadSceneGuide : MonoBehaviour, IDialogueUser, IBackButtonSubscriber
{
    public DialogueManager dialogueManager;
    TutorialController tutorialContoller;
    GameController controller;

    public Animator swapAnim;
    public Animator infoAnim;
    public Animator feeAnim;

    int counter;

    public Button continueButton;
    public Animator continueAnim;
    public Text continueText;

    public Button sceneBack;

    void Awake()
    {
        controller = GameController.Controller();
        tutorialContoller = controller.DataManager.TutorialController;
        // Reset in Awake so each scene load counts completions from zero.
        counter = 0;
    }

    void Start()
    {
        if (tutorialContoller.WillShowSquadScene())
        {
            continueButton.interactable = false;
            continueAnim.enabled = false;
            continueText.color = new Color(1, 1, 1, 0.4f);
            BackButtonController.backController.AddSubscriber(this);
            dialogueManager.ShowDialogueInstant(GuidedText.SQUAD_SCENE, this);
        }
        else
        {
            BackButtonController.backController.AddBackSceneSuscriber();
        }

        // The scene back button is locked during the guided match whether or not the squad step is
        // pending.
        if (tutorialContoller.WillShowGuidedMatch())
        {
            sceneBack.interactable = false;
        }

    }

    public void DialogueCompleted()
    {
        counter += 1;

        // For example, the opening SQUAD_SCENE dialogue closing makes counter 1: the swap element
        // flashes and Show queues the team-rating dialogue.
        if (counter == 1)
        {
            swapAnim.enabled = true;
            swapAnim.SetTrigger("GuidedFlash");
            StartCoroutine(Show());

        }
        else if (counter == 3)
        {
            infoAnim.enabled = true;
            infoAnim.SetTrigger("GuidedFlash");
            StartCoroutine(TeamInfo());
        }
        else if(counter == 6)
        {
            feeAnim.enabled = true;
            feeAnim.SetTrigger("GuidedFlash");
            StartCoroutine(Last());
        }
        else
        {
            // Counts other than 1, 3 and 6 start nothing new and only keep the back key showing a
            // toast.
            BackButtonController.backController.AddSubscriber(this);
        }
    }

    IEnumerator TeamInfo()
    {
        yield return new WaitForSeconds(2);
        infoAnim.enabled = false;
        // Disabling the animator leaves the last animated colour, so the image is set to opaque
        // white explicitly.
        infoAnim.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(1f);
        BackButtonController.backController.AddSubscriber(this);
        dialogueManager.ShowDialogueInstant(GuidedText.SQUAD_SCENE_COIN, this);
    }

    IEnumerator Last()
    {
        yield return new WaitForSeconds(2);
        feeAnim.enabled = false;
        feeAnim.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(1f);

        // The step is marked done only here, after the sixth completion and three more seconds,
        // before continue is unlocked.
        tutorialContoller.SquadSceneDone();

        continueButton.interactable = true;
        continueAnim.enabled = true;
        continueText.color = new Color(1, 1, 1, 1);
    }

    IEnumerator Show()
    {
        yield return new WaitForSeconds(2);
        swapAnim.enabled = false;
        swapAnim.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        yield return new WaitForSeconds(1f);
        BackButtonController.backController.AddSubscriber(this);
        dialogueManager.ShowDialogueInstant(GuidedText.SQUAD_SCENE_TEAM_RATING, this);
    }

    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
