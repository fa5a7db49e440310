/*
 * Shows the team-management tutorial dialogue on entry while that step is pending; otherwise it
 * registers back-scene handling. When any dialogue completes, the team-edit and player-edit
 * markers flash for three seconds and are reset to opaque white. After 0.4 more seconds the back
 * button's animator is switched on to point the way out. No shown code here marks the step done.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TeamManagementGuide : MonoBehaviour, IDialogueUser, IBackButtonSubscriber
{
    public DialogueManager dialogueManager;
    TutorialController tutorialContoller;
    GameController controller;   

    public Animator teamEditAnim;
    public Animator playerEditAnim;

    public Image teamImage;
    public Image playerImage;

    public Animator backAnimator;

    void Awake()
    {
        controller = GameController.Controller();
        tutorialContoller = controller.DataManager.TutorialController;
    }

    void Start()
    {
        if(tutorialContoller.WillShowTeamMangementTutorial())
        {
            BackButtonController.backController.AddSubscriber(this);
            dialogueManager.ShowDialogueInstant(GuidedText.TEAM_MANAGEMENT, this);
        }
        else
        {
            BackButtonController.backController.AddBackSceneSuscriber();
        }
        

    }

    public void DialogueCompleted()
    {
            // Runs on every completion with no flag check, restarting the blink coroutine each
            // time.
            teamEditAnim.enabled = true;
            playerEditAnim.enabled = true;
            StartCoroutine(StopBlinking());
    }

    IEnumerator StopBlinking()
    {
        yield return new WaitForSeconds(3);
        teamEditAnim.enabled = false;
        playerEditAnim.enabled = false;
        // Reset to opaque white because disabling the animators keeps whatever tint the flash last
        // set.
        teamImage.color = new Color32(255, 255, 255, 255);
        playerImage.color = new Color32(255, 255, 255, 255);
        yield return new WaitForSeconds(0.4f);
        backAnimator.enabled = true;
    }

    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
