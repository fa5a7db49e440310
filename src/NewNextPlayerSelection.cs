/*
 * Runs the pick of the next batsman or bowler. It fills the preset child boxes from a player list,
 * highlights the chosen box and shows the energy cost of playing manually. NewMatchSimUI's
 * coroutines poll playerSelectionDone, which the auto-sim or play-with button sets, and then read
 * the result. Manual play depends on energy: without enough, the play-with button shows an
 * out-of-energy notice, and Update re-checks energy each frame until it covers the cost.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewNextPlayerSelection : MonoBehaviour
{
    public PlayerCardInfo playerCard;

	public Text energyCostText;
	public Button autoSimBtn;
	public Button playWithButton;
	public Text titleText;

    public Transform batsmanBoxPanel;
    public Transform bowlerBoxPanel;

    /// <summary>
    /// Collected in Awake in child order; the i-th listed player takes the i-th box, so a player
    /// list longer than the child count cannot be shown.
    /// </summary>
    private List<PlayerBoxNew> batsmanBoxes;
    private List<PlayerBoxNew> bowlerBoxes;

    /// <summary>
    /// Maps each shown player to its box so that SelectPlayer can find the box for a clicked
    /// player; the table is cleared on each initiation, and a duplicate player would make Add
    /// throw.
    /// </summary>
    private Dictionary<UIPlayer, PlayerBoxNew> batsmanBoxTable;
    private Dictionary<UIPlayer, PlayerBoxNew> bowlerBoxTable;

    private PlayerBoxNew selectedPlayerBox;
    private bool isBatsmanSelection;
	/// <summary>
	/// Records which button ended the selection and is returned in the result.
	/// </summary>
	private bool isAutoSimNextPlayer;
	/// <summary>
	/// True when current energy covers the cost; when false, the play-with button shows the
	/// out-of-energy notice instead of completing.
	/// </summary>
	private bool isManualSelectionActive;
	private int playerPlayingEnergy;

	/// <summary>
	/// Reset to false by each Initiate method and polled by NewMatchSimUI's selection coroutines.
	/// </summary>
	public bool playerSelectionDone;

	private IAudioController audioController;
	private Color energyCostDefaultColor;

    private void Awake()
    {
		audioController = AudioController.GetAudioController();
        batsmanBoxTable = new Dictionary<UIPlayer, PlayerBoxNew>();
        batsmanBoxes = new List<PlayerBoxNew>();
        for (int i = 0; i < batsmanBoxPanel.childCount; i++)
        {
            batsmanBoxes.Add(batsmanBoxPanel.GetChild(i).GetComponent<PlayerBoxNew>());
        }

        bowlerBoxTable = new Dictionary<UIPlayer, PlayerBoxNew>();
        bowlerBoxes = new List<PlayerBoxNew>();
        for (int i = 0; i < bowlerBoxPanel.childCount; i++)
        {
            bowlerBoxes.Add(bowlerBoxPanel.GetChild(i).GetComponent<PlayerBoxNew>());
        }


		autoSimBtn.onClick.AddListener(() => {
			audioController.PlayCommonSound(CommonSounds.Notification);
			RGAnalyticsController.GuidedMatchs("Tap_Auto_Sim");
			CompleteSelection(true);
		});

		playWithButton.onClick.AddListener(() =>
			{
				if (isManualSelectionActive)
				{
					audioController.PlayCommonSound (CommonSounds.CoinsSubstracted);
					CompleteSelection (false);
				}
				else 
				{
					NoResourceNotifier.instance.OutOfEnergy (playerPlayingEnergy);
				}
			});

		// Saved so the cost text can return from red once energy is enough.
		energyCostDefaultColor = energyCostText.color;
    }

	private void CompleteSelection(bool isAutoSim)
	{
		isAutoSimNextPlayer = isAutoSim;
		playerSelectionDone =true;
	}

	/// <summary>
	/// While a selection is open and manual play is locked, this unlocks it as soon as energy
	/// reaches the cost and restores the text colour; it only ever switches the lock off.
	/// </summary>
	private void Update()
	{
		if (playerSelectionDone == false && isManualSelectionActive == false)
		{
			if (playerPlayingEnergy <= GameController.Controller().GetPlayerEnergy().CurrentEnergy)
			{
				isManualSelectionActive = true;
				energyCostText.color = energyCostDefaultColor;
			}
		}
	}

    public void InitiateBatsmanSelection(NextPlayerData uiData)
    {
        selectedPlayerBox = null;
		// For example, a cost of 5 with 3 energy gives false: the cost shows in red and play-with
		// shows the notice.
		isManualSelectionActive = uiData.energyCost <= GameController.Controller().GetPlayerEnergy().CurrentEnergy;
		playerPlayingEnergy = uiData.energyCost;
        playerSelectionDone = false;
        batsmanBoxPanel.gameObject.SetActive(true);
        bowlerBoxPanel.gameObject.SetActive(false);
        batsmanBoxTable.Clear();
        for (int i = 0; i < uiData.playerList.Count; i++)
        {
			batsmanBoxes[i].SetPlayerData(uiData.playerList[i],this);
            batsmanBoxTable.Add(uiData.playerList[i], batsmanBoxes[i]);
        }

        isBatsmanSelection = true;
        SetUIData(uiData);
        // Must come after the table and isBatsmanSelection are set; selectedPlayer has to be in
        // playerList, or the dictionary lookup throws.
        SelectPlayer(uiData.selectedPlayer);
    }

    public void InitiateBowlerSelection(NextPlayerData uiData)
    {
		isManualSelectionActive = uiData.energyCost <= GameController.Controller().GetPlayerEnergy().CurrentEnergy;
		playerPlayingEnergy = uiData.energyCost;
        selectedPlayerBox = null;
        playerSelectionDone = false;
        batsmanBoxPanel.gameObject.SetActive(false);
        bowlerBoxPanel.gameObject.SetActive(true);
        bowlerBoxTable.Clear();
        for (int i = 0; i < uiData.playerList.Count; i++)
        {
			bowlerBoxes[i].SetPlayerData(uiData.playerList[i],this);
            bowlerBoxTable.Add(uiData.playerList[i], bowlerBoxes[i]);
        }

        isBatsmanSelection = false;
        SetUIData(uiData);
        SelectPlayer(uiData.selectedPlayer);
    }

    private void SetUIData(NextPlayerData uiData)
    {
		// A cost of zero shows "Free" instead of 0.
		energyCostText.text = uiData.energyCost != 0 ? uiData.energyCost.ToString() : "Free";
        titleText.text = uiData.selectionTitle;
		energyCostText.color = isManualSelectionActive == false ? Color.red : energyCostDefaultColor;
    }

	public NextPlayerResult GetNextPlayerSelectionResult()
	{
		// selectedPlayerBox is set by the initial SelectPlayer, so this is valid only after an
		// Initiate call.
		return new NextPlayerResult {isAutoSim = isAutoSimNextPlayer, playerId = selectedPlayerBox.GetUIPlayer().player.PlayerId};
	}

    public void SelectPlayer(UIPlayer uiPlayer)
    {
        // Clicking the box that is already selected does nothing; otherwise the previous box
        // returns to its default animation, the new box plays its selected animation and the
        // player card is updated.
        PlayerBoxNew selectedBox = isBatsmanSelection ? batsmanBoxTable[uiPlayer] : bowlerBoxTable[uiPlayer];
        if (selectedPlayerBox != selectedBox)
        {
            if (selectedPlayerBox != null)
            {
                selectedPlayerBox.DefaultAnim();
            }
            selectedBox.SelectedAnimation();
            selectedPlayerBox = selectedBox;
			playerCard.SetPlayerInfo (uiPlayer.player,null);
        }
    }

	public void SetAutoBtnEnabled(bool enabled)
	{
		autoSimBtn.interactable = enabled;
	}

	public void SetPlayWithBtnEnabled(bool enabled)
	{
		playWithButton.interactable = enabled;
	}
}
