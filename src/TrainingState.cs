/*
 * Shows the batting and bowling training buttons for one player and opens the matching screen on a
 * tap. Awake finds the buttons, labels and fully-trained image by child position and gets the
 * central timer. SetPlayer stores the player, refreshes the card, and, when the object is active,
 * sets the button states and rewires the click handlers. A tap on a skill already in training
 * looks up a timer subscriber under a key of skill name plus player id: if it is done the
 * completed screen opens, otherwise the details screen. A tap on a skill not in training opens the
 * details screen directly.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreData;

public class TrainingState : MonoBehaviour {
	Button trainBatting,trainBowling;
	Text trainBattingText,trainBowlingText;
	Image fullyTrained;
	protected IPlayer player;
	ICentralTimer centralTimer;
	ITimerSubscriber timerSubscriber;
	IAudioController audioController;
	public PlayerCardInfo playerCard;
	public TrainingCompleted trainingCompleted;
	public BattingTrainingDetails battingTrainingDetail;
	public BowlingTrainingDetails bowlingTrainingDetail;


	void Awake () {
        audioController = AudioController.GetAudioController();
        trainBatting = transform.GetChild (0).GetComponent<Button> ();
		trainBowling = transform.GetChild (1).GetComponent<Button> ();
		fullyTrained = transform.GetChild (2).GetComponent<Image> ();
		trainBattingText = transform.GetChild (0).GetChild(0).GetComponent<Text> ();
		trainBowlingText = transform.GetChild (1).GetChild(0).GetComponent<Text> ();
		centralTimer = CentralTimer.GetCentralTimer ();
	}

	public void SetPlayer(IPlayer player)
	{
		// The card is refreshed only while it is active in the hierarchy.
		if(playerCard.gameObject.activeInHierarchy)
		{
            playerCard.SetPlayerInfo(player, null);
        }
        this.player = player;
		// Clears any subscriber left from the previous player; a new one is fetched only when a
		// tap needs it.
		timerSubscriber = null;
		// While this object is inactive, labels and handlers stay as they were for the previous
		// player until SetPlayer runs again with it active.
		if (gameObject.activeInHierarchy) {
			UpdateUI ();
			// Removing before adding keeps repeated SetPlayer calls from stacking handlers, so a
			// tap opens a screen once.
			RemoveListener ();
			AddListener ();
		}
	}
	void UpdateUI()
	{
		if (player.isTrainable ()) {
			TrainAble ();
		} else {
			FullyTrained ();
		}
	}
	void RemoveListener()
	{
		trainBatting.onClick.RemoveAllListeners ();
		trainBowling.onClick.RemoveAllListeners ();
	}
	void AddListener()
	{
		trainBatting.onClick.AddListener (()=> {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            ShowTrainingDetails (true);
		});
		trainBowling.onClick.AddListener (()=> {
            audioController.PlayCommonSound(CommonSounds.ButtonTap);
            ShowTrainingDetails (false);
		});
	}

	void ShowTrainingDetails(bool isBatting)
	{
		string key;
		if (isBatting) {
			// Example: player id 42 gives the key "Batting42"; the bowling branch builds
			// "Bowling42" the same way.
			key = "Batting"+player.PlayerId;
			if (player.PlayerSkill.IsBattingTraining) {
				ProcessTimerSubscriber (key,isBatting);
			} else {
				OpenTrainingDetails (isBatting);
			}
		} else {
			key = "Bowling"+player.PlayerId;
			if (player.PlayerSkill.IsBowlingTraining) {
				ProcessTimerSubscriber (key,isBatting);
			} else {
				OpenTrainingDetails (isBatting);
			}
		}

	}
	void ProcessTimerSubscriber(string key,bool isBatting)
	{
		timerSubscriber = centralTimer.GetSubscriber (key);
		// A finished timer leads to the completion screen; a running one reopens the details
		// screen.
		if (timerSubscriber.IsDone ()) {
			OpenTrainingCompleted (isBatting);
		} else {
			OpenTrainingDetails (isBatting);
		}
	}

	void OpenTrainingCompleted(bool isBatting)
	{
		trainingCompleted.gameObject.SetActive (true);
		trainingCompleted.CompleteTraining (player,isBatting);
	}
	void OpenTrainingDetails(bool isBatting)
	{
		// The matching detail object is activated and registered for back navigation.
		if (isBatting) {
			battingTrainingDetail.gameObject.SetActive (true);
			battingTrainingDetail.ShowTrainingDetails (player, true);
			BackButtonController.backController.AddSubscriber (battingTrainingDetail.GetComponent<BattingTrainingDetails>());
		} else {
			bowlingTrainingDetail.gameObject.SetActive (true);
			bowlingTrainingDetail.ShowTrainingDetails (player, false);
			BackButtonController.backController.AddSubscriber (bowlingTrainingDetail.GetComponent<BowlingTrainingDetails>());
		}
	}

	void FullyTrained()
	{
		trainBatting.gameObject.SetActive (false);
		trainBowling.gameObject.SetActive (false);
		fullyTrained.gameObject.SetActive (true);
	}
	void TrainAble()
	{
		trainBatting.gameObject.SetActive (true);
		trainBowling.gameObject.SetActive (true);
		fullyTrained.gameObject.SetActive (false);
        
        if (player.PlayerSkill.IsBattingTraining) {
			trainBattingText.text = "Training...";
		} else {
			trainBattingText.text = "Batting";
		}
		if (player.PlayerSkill.IsBowlingTraining) {
			trainBowlingText.text = "Training...";
		} else {
			trainBowlingText.text = "Bowling";
		}
		trainBatting.interactable = true;
		trainBowling.interactable = true;
		// This runs after the label choice above, so a rating of 100 or more overrides
		// "Training..." with "Batting Completed" and disables the button.
		if (player.PlayerSkill.getBattingRating () >= 100) {
			trainBatting.interactable = false;
            trainBatting.transform.GetChild(0).GetComponent<Text>().text = "Batting Completed";
		}
		if (player.PlayerSkill.getBowlingRating () >= 100) {
			trainBowling.interactable = false;
            trainBowling.transform.GetChild(0).GetComponent<Text>().text = "Bowling Completed";

		}
	}
}
