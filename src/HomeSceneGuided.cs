/*
 * Drives the home-screen tutorial from flags read through TutorialController. Start shows the
 * team-management or finish dialogue and hooks each facility button so its introduction dialogue
 * shows only while that step is pending; the matching Done method is called at once.
 * DialogueManager calls DialogueCompleted back through IDialogueUser. During the team-management
 * step it locks every button except the stadium and flashes it. While a guided dialogue is open,
 * this object subscribes to the back key, which then only shows a toast.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HomeSceneGuided : MonoBehaviour, IDialogueUser, IBackButtonSubscriber
{
    public DialogueManager dialogueManager;
    TutorialController tutorialContoller;
    GameController controller;

    public Animator clubHouseAnim;
    public Animator stadiumAnim;
    public Animator trainingAnim;
    public Animator merchandiseAnim;

    public Button stadium;
    public Button prButton;
    public Button merchandise;
    public Button training;
    public Button trainingInvisible;
    public Button clubHouse;
    public Button shop;
    public Button settings;
    public Button quest;
    public Button quit;
    public Button state;
    public Button gpgs;
    public Button help;
    public Button facebook;
    public Button upgradeButton;

    public Image questImage;

    public GameObject infoText;
    public Animator helpAnim;
    public Image helpImage;
    public FacilityStateDetails facilityDetails;

    /// <summary>
    /// Trigger names are hashed once so SetTrigger does not re-hash the string on each call;
    /// animFocus drives the stadium flash in DialogueCompleted.
    /// </summary>
    int animFocus = Animator.StringToHash("GuidedFlash");
    int start = Animator.StringToHash("start");

    bool isInstantReady;

    void Awake()
    {
        // Fetched in Awake because Awake runs before any Start, so Start and the click handlers
        // can rely on tutorialContoller.
        controller = GameController.Controller();
        tutorialContoller = controller.DataManager.TutorialController;
    }

    void Start()
    {
        // The branches exclude each other: a pending team-management step takes precedence over
        // the finish dialogue.
        if (tutorialContoller.WillShowTeamMangementTutorial())
        {
            BackButtonController.backController.AddSubscriber(this);
            dialogueManager.ShowDialogueInstant(GuidedText.HOME_TEAM_MANAGEMENT, this);
        }
        else if (tutorialContoller.WillShowFinishTutorial())
        {
            BackButtonController.backController.AddSubscriber(this);
            dialogueManager.ShowDialogueInstant(GuidedText.FINISH, this);
            // The finish step is marked done as soon as its dialogue is shown, without waiting for
            // it to close.
            tutorialContoller.FinishTutorialDone();           
        }

        // These listeners are added alongside any Inspector-set onClick actions. The WillShow
        // check followed by the Done call limits each introduction to the tutorial step only.
        stadium.onClick.AddListener(() =>
        {
            if (tutorialContoller.WillShowStadiumTutorial())
            {
                dialogueManager.ShowDialogueInstant(GuidedText.STADIUM, this);
                tutorialContoller.StadiumTutorialDone();
                RGAnalyticsController.FTUEInfoCount(11);
                RGAnalyticsController.GuidedMatchs("Stadium_info");
                RGAnalyticsController.GuidedMatchs("Tap_Stadium");
            }
        });

        clubHouse.onClick.AddListener(() =>
        {
            if (tutorialContoller.WillShowClubHouseTutorial())
            {
                dialogueManager.ShowDialogueInstant(GuidedText.HOME_CLUB_HOUSE, this);
                tutorialContoller.ClubHouseTutorialDone();
            }
        });

        prButton.onClick.AddListener(() =>
        {
            if (tutorialContoller.WillShowPRTutorial())
            {
                dialogueManager.ShowDialogueInstant(GuidedText.PR, this);
                tutorialContoller.PublicRelationsDone();
            }
        });

        merchandise.onClick.AddListener(() =>
        {
            if (tutorialContoller.WillShowMerchandiseTutorial())
            {
                dialogueManager.ShowDialogueInstant(GuidedText.HOME_MERCHANDISE, this);
                tutorialContoller.MerchandiseTutorialDone();
            }
        });

        // The handler goes on trainingInvisible, not on training, so only taps on that overlay
        // button start the training introduction.
        trainingInvisible.onClick.AddListener(() =>
        {
            if (tutorialContoller.WillShowTrainingTutorial())
            {
                dialogueManager.ShowDialogueInstant(GuidedText.HOME_TRAINING, this);
                tutorialContoller.TrainingTutorialDone();
            }
        });
    }

    /// <summary>
    /// Re-reads the flags on each completion instead of remembering which dialogue was shown.
    /// During team management, OffAllButton runs first, then the stadium alone is made interactable
    /// and flashed to guide the next tap.
    /// </summary>
    public void DialogueCompleted()
    {
        if (tutorialContoller.WillShowTeamMangementTutorial())
        {
            OffAllButton();

            stadium.interactable = true;
            stadiumAnim.enabled = true;
            stadiumAnim.SetTrigger(animFocus);
        } 
        else if(tutorialContoller.WillShowFinishTutorial())
        {
            tutorialContoller.FinishTutorialDone();
            // Saves tutorial progress through DataManager after the finish step is marked done.
            GameController.Controller().DataManager.SaveTutorial();
        }
    }

    /// <summary>
    /// After 2.5 seconds, stops the help animation and sets the image to opaque white, so it is not
    /// left at a mid-animation tint.
    /// </summary>
    IEnumerator HelpIconBlinking()
    {
        yield return new WaitForSeconds(2.5f);
        helpAnim.enabled = false;
        helpImage.color = new Color32(255, 255, 255, 255);
    }

    /// <summary>
    /// Reverses OffAllButton: unlocks every listed button, restores full quest-image opacity, shows
    /// the info text and restarts the quest animator.
    /// </summary>
    void OnAllButton()
    {
        stadium.interactable = true;
        clubHouse.interactable = true;
        training.interactable = true;
        merchandise.interactable = true;
        prButton.interactable = true;
        shop.interactable = true;
        state.interactable = true;
        quest.interactable = true;
        settings.interactable = true;
        gpgs.interactable = true;
        help.interactable = true;
        facebook.interactable = true;
        trainingInvisible.interactable = true;

        questImage.color = new Color(1, 1, 1, 1);
        infoText.SetActive(true);

        questImage.gameObject.GetComponent<Animator>().enabled = true;
    }

    /// <summary>
    /// Locks every listed button, dims the quest image to 40% alpha, hides the info text and stops
    /// the quest animator so only what the caller re-enables stays usable.
    /// </summary>
    void OffAllButton()
    {
        stadium.interactable = false;
        clubHouse.interactable = false;
        training.interactable = false;
        merchandise.interactable = false;
        prButton.interactable = false;
        shop.interactable = false;
        state.interactable = false;
        quest.interactable = false;
        settings.interactable = false;
        gpgs.interactable = false;
        help.interactable = false;
        facebook.interactable = false;
        trainingInvisible.interactable = false;

        questImage.color = new Color(1, 1, 1, 0.4f);
        infoText.SetActive(false);

        questImage.gameObject.GetComponent<Animator>().enabled = false;
    }

    /// <summary>
    /// Called by BackButtonController while this object is subscribed; it shows a toast and does
    /// not navigate.
    /// </summary>
    public void BackPressed()
    {
        ToastMessageScript.toast.showToastOnUiThread("Back key is disabled on this screen");
    }
}
