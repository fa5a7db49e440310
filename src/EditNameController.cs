/*
 * Lets the player rename one player of the team shown by a TeamManagementController. SetInfo must
 * run before the panel's confirm is used, since the player and controller it writes to are only
 * set there. Awake wires the buttons once, and both confirm and back hand the back button to the
 * scene again through BackButtonController.
 */
using CoreData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The panel that renames a player; confirm is only on while the field holds text. Confirm, close
/// and back only hide this object, as EditTeamName does.
/// </summary>
public class EditNameController : MonoBehaviour, IBackButtonSubscriber
{
	public Text headerText;
	public InputField nameInputField;
	public Button nameConfirmButton;
	public Button nameCloseButton;

	private IPlayer player;
	private TeamManagementController controller;
	private IAudioController audioController;

	void Awake()
	{
		audioController = AudioController.GetAudioController();
		nameConfirmButton.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.Scroll);
			gameObject.SetActive(false);
			// The field's text goes straight into the player's name, and only then is the
			// controller told through EditDone, so it reads the new name.
			player.Name = nameInputField.text;
			controller.EditDone();
			BackButtonController.backController.AddBackSceneSuscriber();
		});
		nameCloseButton.onClick.AddListener(() => {
			BackPressed();
		});
		nameInputField.onValueChanged.AddListener((string text) => {
			nameConfirmButton.interactable = text.Length > 0;
		});
	}

	public void SetInfo(IPlayer player, TeamManagementController controller)
	{
		this.player = player;
		this.controller = controller;
		headerText.text = "Change <color=\"#FFDF4CFF\">" + player.Name + "</color> To";
		nameInputField.text = "";
		// Set off here as well because clearing a field that is already empty may raise no change
		// for the listener to act on.
		nameConfirmButton.interactable = false;
	}

	public void BackPressed()
	{
		audioController.PlayCommonSound(CommonSounds.Scroll);
		gameObject.SetActive(false);
		BackButtonController.backController.AddBackSceneSuscriber();
	}
}
