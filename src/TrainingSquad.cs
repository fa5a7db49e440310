/*
 * Drives a training squad screen with two tabs of TrainingInfoRow rows, one for the starting
 * players and one for the substitutes. Awake finds panels and buttons by child position and
 * creates empty row lists. SetSquad collects the rows, fills them from the team's BestEleven and
 * Substitute id lists through the player manager, and selects the first starting player. The tab
 * buttons wired in Start switch panels, swap button sprites, reset row highlights and select the
 * first player of that tab. SelectedPlayer shows the player on the card and passes the id to the
 * training controller, and UpdateSquad re-binds the rows after the team changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CoreData;

public class TrainingSquad : MonoBehaviour {

	GameObject mainTeamPanel;
	GameObject substitutePanel;
	Button mainTeamButton;
	Button substituteButton;
	List<TrainingInfoRow> mainTeamList;
	List<TrainingInfoRow> substituteList;
	IPlayerManager playerManager;
	public GameObject playerCard;

	public Sprite normalSprite,highlightedSprite;
	Image mainButtonImage,substituteButtonImage;
    IAudioController audioController;
    public TrainingControllers traingingController;

	ITeam team;
	// Use this for initialization
	void Awake () {
		InitializeUI ();
		mainTeamList = new List<TrainingInfoRow> ();
		substituteList = new List<TrainingInfoRow> ();
		playerManager = GameController.Controller ().DataManager.PlayerManager;
        audioController = AudioController.GetAudioController();
    }
	
	/// <summary>
	/// Rows are gathered in child order, so list index i is child i of its panel; each call
	/// appends, and SetSquad is the caller.
	/// </summary>
	void AddTeam()
	{
		for (int i = 0; i < mainTeamPanel.transform.childCount; i++) {
			mainTeamList.Add (mainTeamPanel.transform.GetChild(i).GetComponent<TrainingInfoRow>());
		}
		for (int i = 0; i < substitutePanel.transform.childCount; i++) {
			substituteList.Add (substitutePanel.transform.GetChild(i).GetComponent<TrainingInfoRow>());
		}
	}

	void Start()
	{
		ButtonInteraction ();
	}
	void InitializeUI()
	{
		// Expected layout: child 0 main panel, 1 substitute panel, 2 main tab button, 3 substitute
		// tab button.
		mainTeamPanel = transform.GetChild (0).gameObject;
		substitutePanel = transform.GetChild (1).gameObject;
		mainTeamButton = transform.GetChild (2).GetComponent<Button> ();
		substituteButton = transform.GetChild (3).GetComponent<Button> ();
		mainButtonImage = mainTeamButton.GetComponent<Image> ();
		substituteButtonImage = substituteButton.GetComponent<Image> ();
	}

	public void SetSquad(ITeam team)
	{
		this.team = team;
		AddTeam ();
		SetMainTeam (team.BestEleven);
		SetSubstitute (team.Substitute);
		substitutePanel.SetActive (false);
		// Needs a non-empty BestEleven; the 0 passed here is the list flag for the main tab, not a
		// player position.
		SelectedPlayer (playerManager.getPlayer (team.BestEleven [0]),0);
		mainTeamList [0].NormalHighLightState ();
	}

	void SetMainTeam(List<int> mainTeam)
	{
		// The loop runs once per row child, so mainTeam must hold at least as many ids as there
		// are rows.
		for (int i = 0; i < mainTeamPanel.transform.childCount; i++) {
			mainTeamList[i].SetInfo (playerManager.getPlayer (mainTeam[i]),this,0);
		}
		mainTeamList [0].NormalHighLightState ();
	}
	void SetSubstitute(List<int> substituteTeam)
	{
		int i;
		// One row is filled per substitute and the rest are hidden: with 7 rows and 5 substitutes,
		// rows 5 and 6 are deactivated.
		for (i = 0; i < substituteTeam.Count; i++) {
			substituteList[i].SetInfo (playerManager.getPlayer (substituteTeam[i]),this,1);
		}
		if (i < substituteList.Count) {
			for (; i < substituteList.Count; i++) {
				substituteList [i].gameObject.SetActive (false);
			}
		}
	}


	void ButtonInteraction()
	{
		mainTeamButton.onClick.AddListener (() => {MainButtonProcess();});
		substituteButton.onClick.AddListener (() => {SubstituteProcess();});
	}

	public void MainButtonProcess()
	{
        audioController.PlayCommonSound(CommonSounds.Scroll);
		substitutePanel.SetActive (false);
		mainTeamPanel.SetActive (true);
		mainButtonImage.sprite = highlightedSprite;
		substituteButtonImage.sprite = normalSprite;
		for (int i = 0; i < mainTeamList.Count; i++) {
			mainTeamList[i].NormalState ();
		}
		// SelectedPlayer with flag 0 resets every main row to normal, so the highlight on the next
		// line has to come after it.
		SelectedPlayer (playerManager.getPlayer (team.BestEleven [0]),0);
		mainTeamList [0].NormalHighLightState ();
	}

	void SubstituteProcess()
	{
        audioController.PlayCommonSound(CommonSounds.Scroll);
        substitutePanel.SetActive (true);
		mainTeamPanel.SetActive (false);
		substituteButtonImage.sprite = highlightedSprite;
		mainButtonImage.sprite = normalSprite;
		// Only rows holding a substitute get ActiveGameObject; rows past team.Substitute.Count
		// stay as SetSubstitute left them.
		for (int i = 0; i < team.Substitute.Count; i++) {
			substituteList[i].ActiveGameObject ();
		}
		for (int i = 0; i < substituteList.Count; i++) {
			substituteList [i].NormalState ();
		}
		// This highlight survives the following SelectedPlayer call, because flag 0 resets the
		// main list and not the substitute list.
		substituteList [0].NormalHighLightState ();
		SelectedPlayer (playerManager.getPlayer (team.Substitute [0]),0);
	}

	/// <summary>
	/// index picks the list to reset to normal, 0 for the main rows and anything else for the
	/// substitutes; callers apply a highlight afterwards.
	/// </summary>
	public void SelectedPlayer(IPlayer player,int index)
	{
        audioController.PlayCommonSound(CommonSounds.Notification);
        playerCard.GetComponent<PlayerCardInfo> ().SetPlayerInfo (player,null);
        traingingController.SelectedPlayerId(player.PlayerId);
        if (index == 0) {
			for(int i = 0;i < mainTeamList.Count;i++)
			{
				mainTeamList[i].NormalState();
			}
		} else {
			for(int i = 0;i < substituteList.Count;i++)
			{
				substituteList[i].NormalState();
			}
		}
	}

	/// <summary>
	/// Re-binds every row from the updated team, highlights the row holding the given player and
	/// shows that row's panel; other rows' highlight states are not reset here.
	/// </summary>
	internal void UpdateSquad(ITeam team, IPlayer player)
    {
        this.team = team;
        int i;
        for (i = 0;i < mainTeamPanel.transform.childCount; i++) {
			mainTeamList [i].SetInfo (playerManager.getPlayer (team.BestEleven [i]),this,0);

            if (mainTeamList[i].getPlayer().PlayerId == player.PlayerId)
            {
                mainTeamList[i].NormalHighLightState();
                substitutePanel.SetActive(false);
                mainTeamPanel.SetActive(true);
            }
        }
        for (i = 0; i < team.Substitute.Count; i++) {
			substituteList [i].SetInfo (playerManager.getPlayer (team.Substitute [i]),this,1);

            // The substitute loop runs second, so if the player is found here the substitute panel
            // is the one left visible.
            if (substituteList[i].getPlayer().PlayerId == player.PlayerId)
            {
                substituteList[i].NormalHighLightState(); 
                substitutePanel.SetActive(true);
                mainTeamPanel.SetActive(false);
            }
        }
		// Rows past the new substitute count are hidden, as in SetSubstitute.
		if (i < substituteList.Count) {
			for (; i < substituteList.Count; i++) {
				substituteList [i].gameObject.SetActive (false);
			}
		}
	}
}
