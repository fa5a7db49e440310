/*
 * A team-rename dialog. Start writes the current team name into the header, adds the button and
 * input listeners, and disables confirm until text is entered. Confirm hides the dialog, passes
 * the typed text to ModifyTeamName.UpdateName, then calls EditDone. Awake must run first, because
 * every handler uses the audio controller it caches.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class EditTeamName : MonoBehaviour, IBackButtonSubscriber
{
    public Text headerText;
    public InputField inputField;
    public Button confirmButton;
    public Button closeButton;
    GameController controller;
    CoreData.ITeamManager teamManager;
    public TeamManagementController teamManagementController;

    IAudioController audioController;




    void Awake()
    {
        controller = GameController.Controller();
        audioController = AudioController.GetAudioController();
        teamManager = controller.DataManager.TeamManager;
    }

    // Use this for initialization
    void Start()
    {
        // The team is looked up by the player's TeamId, and its name is wrapped in a rich-text
        // color tag.
        headerText.text = "Change <color=\"#FFDF4CFF\">" + GameController.Controller().DataManager.TeamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId).Name + "</color> To";
        ButtonInteraction();
        // Confirm starts disabled because only the value-changed listener enables it, and only
        // once the field has text.
        confirmButton.interactable = false;
    }

    /// <summary>
    /// Resets just the header, so the shown name can be refreshed without adding the listeners a
    /// second time.
    /// </summary>
    public void SetInfo()
    {
        headerText.text = "Change <color=\"#FFDF4CFF\">" + GameController.Controller().DataManager.TeamManager.getTeam(GameController.Controller().DataManager.GamePlayer.TeamId).Name + "</color> To";
    }

    void ButtonInteraction()
    {
        confirmButton.onClick.AddListener(() => {

            audioController.PlayCommonSound(CommonSounds.Scroll);
            gameObject.SetActive(false);
            ModifyTeamName modifyTeam = new ModifyTeamName();
                modifyTeam.UpdateName(inputField.text);
           teamManagementController.EditDone();


        });
        closeButton.onClick.AddListener(() => {

            audioController.PlayCommonSound(CommonSounds.Scroll);
            gameObject.SetActive(false);

        });

        // Every edit is re-checked, so clearing the field disables confirm again.
        inputField.onValueChanged.AddListener((string arg) => {
            if (inputField.text.Length > 0)
            {
                confirmButton.interactable = true;
            }
            else
                confirmButton.interactable = false;
            });
    }
    public void BackPressed()
    {
        audioController.PlayCommonSound(CommonSounds.Scroll);
        gameObject.SetActive(false);
        BackButtonController.backController.AddBackSceneSuscriber();
    }
}
