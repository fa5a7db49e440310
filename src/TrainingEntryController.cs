/*
 * Root controller of the training screen. It shows the facility header, prepares up to five slots,
 * and places players who are already training into slots. It also moves between this root view and
 * the squad picker, the card and the detail panels. Start must run its steps in order:
 * CheckTraining collects training players, and ManageSlot fills slotList before ManageActivePlayer
 * indexes into it. slotPlayerRelation maps a player to a slot index and is what GetTrainablePlayer
 * uses to avoid placing a player twice.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreData;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TrainingEntryController : MonoBehaviour,IBackButtonSubscriber {

	public Text trainingLevel;
	public Text maxTrainablePoints;
	public Text maxTrainablePlayer;
	GameController controller;
	TrainingFacility trainingFacility;

	private List<SlotControl> slotList;

    public GameObject squadPanel;

    ITeamManager teamManager;
    ITeam myTeam;
    IPlayerManager playerManager;
    GamePlayer gamePlayer;
	public GameObject trainingStateGO;
	TrainingState trainingState;

    IAudioController audioController;

    public GameObject playerCard;
    public BattingTrainingDetails battingTrainingDetail;
    public BowlingTrainingDetails bowlingTrainingDetail;
    /// <summary>
    /// Slot index chosen in TrainingSquad, used later by GetTrainablePlayer.
    /// </summary>
    private int presentIndex;
    List<int> checkSlotIndex;

    List<IPlayer> activePlayer;
    public TrainingCompleted trainingCompleted;

    /// <summary>
    /// Player-to-slot index map; ReturnToRootPanel clears it.
    /// </summary>
    Dictionary<IPlayer, int> slotPlayerRelation;

	void Awake()
	{
		controller = GameController.Controller ();
		trainingFacility = controller.DataManager.TrainingFacility;
        teamManager = controller.DataManager.TeamManager;
        gamePlayer = controller.DataManager.GamePlayer;
        myTeam = teamManager.getTeam(gamePlayer.TeamId);
        playerManager = controller.DataManager.PlayerManager;

        audioController = AudioController.GetAudioController();

        slotList = new List<SlotControl>();
        checkSlotIndex = new List<int>();
        activePlayer = new List<IPlayer>();
        activePlayer.Clear();
        slotPlayerRelation = new Dictionary<IPlayer, int>();
    }

    ITeam GetMyTeam()
    {
        return GameController.Controller().DataManager.TeamManager.getTeam(gamePlayer.TeamId);
    }

	void Start () 
	{
		SetHeaderText ();
		CheckTraining ();
		ManageSlot ();
		ManageActivePlayer ();

		NewHud.GetHud ().BackButton.onClick.RemoveAllListeners ();
		// If the root panel is visible this leaves for the home scene. Otherwise a pending
		// training tutorial is marked done before going home. In the remaining case the view goes
		// back to the root panel.
		NewHud.GetHud ().BackButton.onClick.AddListener (() => {
			audioController.PlayCommonSound(CommonSounds.BackButton);
			if(gameObject.activeSelf)
			{
				controller.GoToHomeScene();
			}            
            else if (controller.DataManager.TutorialController.WillShowTrainingTutorial())
            {
                controller.DataManager.TutorialController.TrainingTutorialDone();
                controller.GoToHomeScene();
            }
            else 
			{
				ReturnToRootPanel();
			}
		});
        BackButtonController.backController.AddSubscriber(this);
	}


	public void ReturnToRootPanel()
	{
        // Setting activePlayer to null means a later ManageActivePlayer call skips it through its
        // null guard.
        activePlayer = null;
        slotPlayerRelation.Clear();
		gameObject.SetActive (true);
        playerCard.SetActive(false);
        squadPanel.SetActive(false);
		trainingStateGO.SetActive (false);
        

    }

	void SetHeaderText()
	{
		trainingLevel.text = trainingFacility.GetLevel ().ToString ();
		maxTrainablePlayer.text = trainingFacility.GetCurrentTrainingInfo ().maxTrainablePlayer.ToString ();
		maxTrainablePoints.text = trainingFacility.GetCurrentTrainingInfo ().trainingLimit.ToString ();
	}

	void ManageSlot()
	{
		// Exactly five slot children are expected under child 0, then child 1.
		for (int i = 0; i < 5; i++) 
		{
			slotList.Add (transform.GetChild(0).GetChild(1).GetChild(i).GetComponent<SlotControl> ());
		}
        // Only the first maxTrainablePlayer slots are made free and wired to this controller; the
        // rest stay as they are in the scene.
        for(int i=0;i< trainingFacility.GetCurrentTrainingInfo ().maxTrainablePlayer; i++)
		{
                slotList[i].ActiveFreeSlot(i);
                slotList[i].SetController(this);
                checkSlotIndex.Add(i);            
		}
	}

    void ManageActivePlayer()
    {
        if (activePlayer != null)
        {
            for (int i = 0; i < activePlayer.Count; i++)
            {
                if (activePlayer[i].PlayerSkill.IsBowlingTraining || activePlayer[i].PlayerSkill.IsBattingTraining)
                {
                    // Players fill slots in the order CheckTraining found them, so the i-th
                    // training player goes into slot i.
                    slotList[i].ActivePlayerInTraining(activePlayer[i]);
                    slotList[i].SetTimer(activePlayer[i]);
                    slotPlayerRelation.Add(activePlayer[i], i);
                }


            }
        }
    }



    void CheckTraining()
    {
        for (int i=0;i<myTeam.AllPlayers.Count;i++)
        {
            // Players are taken in team order, and only those with either training flag set are
            // kept.
            if (playerManager.getPlayer(myTeam.AllPlayers[i]).PlayerSkill.IsBattingTraining || playerManager.getPlayer(myTeam.AllPlayers[i]).PlayerSkill.IsBowlingTraining)
                activePlayer.Add(playerManager.getPlayer(myTeam.AllPlayers[i]));
        }
    }

    public void TrainingSquad(int index)
    {
        presentIndex = index;

        // Hides the root view and opens the squad picker for the chosen slot.
        gameObject.SetActive(false);
        playerCard.SetActive(true);
        squadPanel.SetActive(true);
        trainingStateGO.SetActive(true);        
        squadPanel.GetComponent<TrainingSquad>().SetSquad(GetMyTeam());
        squadPanel.GetComponent<TrainingSquad>().MainButtonProcess();
    }

    public void GetTrainablePlayer(IPlayer player)
    {
        squadPanel.SetActive(false);
        trainingStateGO.SetActive(false);
        playerCard.SetActive(false);
        gameObject.SetActive(true);

        // An already placed player is not added again, but the root view has still been restored
        // above.
        if (slotPlayerRelation.ContainsKey(player))
            return;
        // The mapping is recorded even when the player is not training, so a later pick of the
        // same player returns early.
        slotPlayerRelation.Add(player, presentIndex);

        if (player.PlayerSkill.IsBattingTraining || player.PlayerSkill.IsBowlingTraining)
        {            
            slotList[slotPlayerRelation[player]].ActivePlayerInTraining(player);
            slotList[slotPlayerRelation[player]].SetTimer(player);            
        }
    }

    public void GetTrainingDetails(IPlayer player)
    {
        if(player.PlayerSkill.IsBattingTraining)
        {
            battingTrainingDetail.gameObject.SetActive(true);
            battingTrainingDetail.ShowTrainingDetails(player,true);
        }
        if(player.PlayerSkill.IsBowlingTraining)
        {
            bowlingTrainingDetail.gameObject.SetActive(true);
            bowlingTrainingDetail.ShowTrainingDetails(player,false);
        }
    }

    /// <summary>
    /// Both flags are checked separately, so a player with both set calls CompleteTraining twice.
    /// </summary>
    public void TrainingCompletedPanel(IPlayer player)
    {
        trainingCompleted.gameObject.SetActive(true);
        if(player.PlayerSkill.IsBattingTraining)        
            trainingCompleted.CompleteTraining(player,true);
        
        if(player.PlayerSkill.IsBowlingTraining)        
            trainingCompleted.CompleteTraining(player,false);        
    }

    public void BackPressed()
    {
        controller.GoToHomeScene();
    }
}
