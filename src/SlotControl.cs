/*
 * Drives one training slot, switching it between four mutually exclusive views: locked, free,
 * player in training, and training complete. Each public Active method first hides all four views
 * through ResetAllGameobject, then shows one. SetTimer attaches the central-timer countdown for
 * the slot's player, and Update moves the slot to the complete view once that countdown ends or
 * disappears. Clicks are forwarded to the TrainingEntryController given through SetController.
 */
using UnityEngine;
using CoreData;
using UnityEngine.UI;

public class SlotControl : MonoBehaviour {

	SlotUI slotUi;
	TrainingEntryController entryController;
	IPlayer player;

	private int slotIndex;

	ICentralTimer centralTimer;
	ITimerSubscriber timerSubscriber;
	void Awake()
	{
		centralTimer = CentralTimer.GetCentralTimer ();
		timerSubscriber = null;
		slotUi = GetComponent<SlotUI> ();
	}
	void Start()
	{
		// Listeners are added in Start because SlotUI fills its button fields in its own Awake.
		ButtonInteraction ();
	}

	void ButtonInteraction()
	{
		slotUi.lockedSlotButton.onClick.AddListener (() => {
		});
		slotUi.freeSlotButton.onClick.AddListener (() => {
			BackButtonController.backController.AddBackSceneSuscriber();
			entryController.TrainingSquad(slotIndex);
		});
		// Uses the player stored by ActivePlayerInTraining.
		slotUi.playerInTrainingButton.onClick.AddListener (() => {
			Debug.Log("player batting skill ongoing training "+ player.PlayerSkill.getBattingRating());
			entryController.GetTrainingDetails (player);
		});
		// The slot returns to the free view but keeps its earlier slotIndex.
		slotUi.trainingCompleteButton.onClick.AddListener (() => {
			entryController.TrainingCompletedPanel(player);
			ResetAllGameobject ();
			slotUi.freeGO.SetActive (true);
		});
	}
        
	public void SetController(TrainingEntryController controller)
	{
		entryController = controller;
	}

	public void ActiveLocked()
	{
		ResetAllGameobject ();
		slotUi.lockedGO.SetActive (true);
	}

	public void DeactiveLocked()
	{
		slotUi.lockedGO.SetActive (false);
	}

	public void ActiveFreeSlot(int index)
	{
		slotIndex = index;
		ResetAllGameobject ();
		slotUi.freeGO.SetActive (true);
	}

	public int GetIndex()
	{
		return slotIndex;
	}

	public void DeactiveFreeSlot()
	{
		slotUi.freeGO.SetActive (false);
	}

	public void ActivePlayerInTraining(IPlayer player)
	{
		this.player = player;
		ResetAllGameobject ();
		slotUi.playerInTraininGO.SetActive (true);
		slotUi.trainablePlayerName.text = player.Name;
		if (player.PlayerSkill.IsBattingTraining) 
		{
			slotUi.isBattingText.sprite = slotUi.battingSprite;
		}
		// Checked after batting, so bowling wins if both flags are set.
		if(player.PlayerSkill.IsBowlingTraining)
		{
			slotUi.isBattingText.sprite = slotUi.bowlingSprite;
		}
		// Shows the overall rating, not the batting or bowling one.
		slotUi.playerCurrentRating.text = player.PlayerSkill.getOverallRating().ToString();
	}

	public void DeactivePlayerInTraining()
	{
		slotUi.playerInTraininGO.SetActive (false);
	}

	public void ActiveTrainingCompleted()
	{
		ResetAllGameobject ();
		slotUi.trainingCompleteGO.SetActive (true);
	}

	public void DeactiveTrainingCompleted()
	{
		slotUi.trainingCompleteGO.SetActive (false);
	}

	public void ResetAllGameobject()
	{
		slotUi.lockedGO.SetActive (false);
		slotUi.freeGO.SetActive (false);
		slotUi.playerInTraininGO.SetActive (false);
		slotUi.trainingCompleteGO.SetActive (false);
	}

	public void SetTimer(IPlayer player)
	{
		
		if (player != null) 
		{
			if (player.PlayerSkill.IsBattingTraining || player.PlayerSkill.IsBowlingTraining) {
				if (player.PlayerSkill.IsBattingTraining) {
					var name = "Batting" + player.PlayerId;
					timerSubscriber = centralTimer.GetSubscriber (name);
				}
				// As above, a bowling timer replaces a batting one if both flags are set.
				if(player.PlayerSkill.IsBowlingTraining)
				{
					var name = "Bowling" + player.PlayerId;
					timerSubscriber = centralTimer.GetSubscriber(name);
				}
			}
		}
	}

	void Update()
	{
		if (timerSubscriber != null) 
		{
			// The countdown also counts as ended when the central timer no longer holds the
			// subscriber, for example after an instant finish.
			if (!timerSubscriber.IsDone () && centralTimer.HasExistingSubscriber (timerSubscriber.GetName ())) {
				slotUi.timerText.text = centralTimer.GetHourMinuteFormat (timerSubscriber.GetName ());
			} else {
				ResetAllGameobject ();
				slotUi.trainingCompleteGO.SetActive (true);
				timerSubscriber = null;
				SetTrainingCompletedPanel ();
			}
		}
	}

	void SetTrainingCompletedPanel()
	{
		slotUi.completedPlayerName.text=player.Name;
	}
}
