/*
 * Drives a two-tab player list on a sell screen: one panel shows the team's batting line-up and
 * the other its substitutes, with each row a SellPlayerInfo filled from the player manager. Awake
 * finds the panels and tab buttons by child index and caches the row components. SetTeam must then
 * supply the team and the SellSegmentController before a tab button is pressed, because both tab
 * handlers report a selected id to that controller. Switching tabs resets both tab sprites and the
 * row highlights, highlights the first row and sends its player id.
 */
using System.Collections.Generic;
using CoreData;
using UnityEngine;
using UnityEngine.UI;

public class SellTeamController : MonoBehaviour
{
    public Sprite tabNormalSprite;

    public Sprite tabHighlightSprite;

    private Image mainTabImage;
    private Image substituteTabImage;
    private GameObject mainTeamPanel;
    private GameObject substituteTeamPanel;
    private Button mainButton;
    private Button substituteButton;
    private List<SellPlayerInfo> mainTeamList;
    private List<SellPlayerInfo> substituteList;
    private List<int> battingLineUp;
    private List<int> substitute;
    private GameController gameController;
    private IPlayerManager playerManager;
    private SellSegmentController controller;

    private void Awake()
    {
        gameController = GameController.Controller();
        playerManager = gameController.DataManager.PlayerManager;

        InitializeUI();
        InitializeMainList();
        InitializeSubstituteList();
        // Empty lists stand in until SetTeam assigns the team's own lists by reference.
        battingLineUp = new List<int>();
        substitute = new List<int>();

        ButtonInteraction();
    }

    private void ButtonInteraction()
    {
        mainButton.onClick.AddListener(() => { MainButtonProcess(); });
        substituteButton.onClick.AddListener(() => { SubstituteProcess(); });
    }

    public void SubstituteProcess()
    {
        substituteTeamPanel.SetActive(true);
        mainTeamPanel.SetActive(false);

        SubstitutePanelOff();
        ResetSubstituteRow();
        ResetTabImage();
        SetSubstituteTeam();
        substituteTabImage.sprite = tabHighlightSprite;
        substituteTeamPanel.SetActive(true);

        // An empty tab highlights no row and selects no player.
        if (substitute.Count == 0)
        {
            // An id of -1 is what the controller receives for "no player".
            controller.SelectedPlayerId(-1);
            return;
        }
        HightlightSubstituteFirstRow();
        controller.SelectedPlayerId(substitute[0]);
    }

    public void MainButtonProcess()
    {
        mainTeamPanel.SetActive(true);
        substituteTeamPanel.SetActive(false);

        ResetTabImage();
        mainTabImage.sprite = tabHighlightSprite;
        SetMainTeam();
        ResetAllMainRow();
        HighlightMainFirstRow();


        // Sends the first batter's id, which matches the row highlighted just above.
        controller.SelectedPlayerId(battingLineUp[0]);
    }

    /// <summary>
    /// The hierarchy order is fixed: child 0 is the main panel, 1 the substitute panel, 2 the main
    /// tab button and 3 the substitute tab button. Reordering children breaks these lookups.
    /// </summary>
    private void InitializeUI()
    {
        mainTeamPanel = transform.GetChild(0).gameObject;
        substituteTeamPanel = transform.GetChild(1).gameObject;


        mainButton = transform.GetChild(2).GetComponent<Button>();
        substituteButton = transform.GetChild(3).GetComponent<Button>();

        mainTabImage = mainButton.GetComponent<Image>();
        substituteTabImage = substituteButton.GetComponent<Image>();
    }

    /// <summary>
    /// Rows are cached in child order, so row i shows battingLineUp[i].
    /// </summary>
    private void InitializeMainList()
    {
        mainTeamList = new List<SellPlayerInfo>();

        for (var i = 0; i < mainTeamPanel.transform.childCount; i++)
            mainTeamList.Add(mainTeamPanel.transform.GetChild(i).GetComponent<SellPlayerInfo>());
    }

    private void InitializeSubstituteList()
    {
        substituteList = new List<SellPlayerInfo>();

        for (var i = 0; i < substituteTeamPanel.transform.childCount; i++)
            substituteList.Add(substituteTeamPanel.transform.GetChild(i).GetComponent<SellPlayerInfo>());
    }

    public void SetTeam(ITeam team, SellSegmentController controller)
    {
        this.controller = controller;
        // The team's List objects are shared rather than copied, so later changes to the team's
        // lists show up on the next refresh.
        battingLineUp = team.BattingLineUp;
        substitute = team.Substitute;
        SetMainTeam();
        SetSubstituteTeam();
        // The substitute rows are filled but hidden, which leaves the main tab as the visible
        // view.
        SubstitutePanelOff();
    }

    private void SetMainTeam()
    {
        // Row i is activated and filled for each line-up entry. The panel needs at least as many
        // children as there are entries, and rows past Count keep their previous state.
        for (var i = 0; i < battingLineUp.Count; i++)
        {
            mainTeamPanel.transform.GetChild(i).gameObject.SetActive(true);
            mainTeamList[i].SetPlayerInfo(playerManager.getPlayer(battingLineUp[i]), this);
        }
    }

    private void SetSubstituteTeam()
    {
        for (var i = 0; i < substitute.Count; i++)
        {
            substituteTeamPanel.transform.GetChild(i).gameObject.SetActive(true);

            substituteList[i].SetPlayerInfo(playerManager.getPlayer(substitute[i]), this);
        }
    }


    private void SubstitutePanelOff()
    {
        // Hides the panel itself and then each row, so a later SetSubstituteTeam shows only the
        // rows it fills.
        substituteTeamPanel.SetActive(false);

        for (var i = 0; i < substituteTeamPanel.transform.childCount; i++)
        {
            substituteTeamPanel.transform.GetChild(i).gameObject.SetActive(false);
        }
    }

    private void SubstitutePanelOn()
    {
        for (var i = 0; i < substituteList.Count; i++)
        {
            substituteTeamPanel.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    private void ResetTabImage()
    {
        mainTabImage.sprite = tabNormalSprite;
        substituteTabImage.sprite = tabNormalSprite;
    }

    public void ResetAllMainRow()
    {
        for (var i = 0; i < mainTeamPanel.transform.childCount; i++) mainTeamList[i].DeselectRow();
    }

    public void ResetSubstituteRow()
    {
        for (var i = 0; i < substituteTeamPanel.transform.childCount; i++) substituteList[i].DeselectRow();
    }

    public void HighlightMainFirstRow()
    {
        mainTeamList[0].HighlightRow();
    }

    public void HightlightSubstituteFirstRow()
    {
        substituteList[0].HighlightRow();
    }

    /// <summary>
    /// Forwards the picked id first, then clears highlights on every row in both tabs.
    /// </summary>
    public void GetIdFromRow(int playerId)
    {
        controller.SelectedPlayerId(playerId);
        for (var i = 0; i < mainTeamList.Count; i++) mainTeamList[i].DeselectRow();

        for (var i = 0; i < substituteList.Count; i++) substituteList[i].DeselectRow();
    }
}
