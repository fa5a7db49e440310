/*
 * Shows a team as two switchable tab panels, one for the batting line-up and one for substitutes,
 * and routes row highlighting, deselection and lookups to the correct panel. SetSquad must be
 * called first: it binds the child objects, wires the tab buttons, resolves player ids through the
 * player manager and fills each panel's row manager. Row clicks reported back through SelectedId,
 * and every tab switch, are forwarded to the ISquadUser given to SetSquad.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SquadPanelManager : MonoBehaviour
{

    #region Private fields
    /// <summary>
    /// Child panels holding each list's rows; only one is active after a tab click.
    /// </summary>
    private GameObject mainTeamPanel;
    private GameObject substitutePanel;
    protected PlayerInfoRowManager mainTeamInfo;
    protected PlayerInfoRowManager substituteInfo;
    /// <summary>
    /// Player objects resolved from the team's ids, in the team's order, before being handed to the
    /// row managers.
    /// </summary>
    private List<CoreData.IPlayer> mainTeamList;
    private List<CoreData.IPlayer> substituteList;
    private CoreData.IPlayerManager playerManager;
    private Button mainTeamButton;
    private Button substituteButton;
    private ISquadUser user;
    /// <summary>
    /// Tab sprites captured from the two buttons' initial looks; a tab click swaps them between the
    /// buttons.
    /// </summary>
    private Sprite selectedImage, desectedImage;
    private IAudioController audioController;
    #endregion

    #region Button controls
    /// <summary>
    /// Fetched in Awake so the tab listeners added later in SetSquad can play the scroll sound.
    /// </summary>
    private void Awake()
    {
        audioController = AudioController.GetAudioController();
    }
    /// <summary>
    /// Both listeners call the user back through the tab methods, so SetSquad must have stored the
    /// user first.
    /// </summary>
    private void ButtonInteraction()

    {
        mainTeamButton.onClick.AddListener(() =>
        {
            MainTeamTab();
            audioController.PlayCommonSound(CommonSounds.Scroll);
        });

        substituteButton.onClick.AddListener(() =>
        {
            SubstituteTab();
            audioController.PlayCommonSound(CommonSounds.Scroll);
        });
    }

    private void MainTeamTab()
    {
        mainTeamPanel.SetActive(true);
        substitutePanel.SetActive(false);
        mainTeamButton.gameObject.GetComponent<Image>().sprite = selectedImage;
        substituteButton.gameObject.GetComponent<Image>().sprite = desectedImage;
        user.TabSwitched(SquadPanelType.MAIN_SQUAD);
    }

    private void SubstituteTab()
    {
        substitutePanel.SetActive(true);
        mainTeamPanel.SetActive(false);
        substituteButton.gameObject.GetComponent<Image>().sprite = selectedImage;
        mainTeamButton.gameObject.GetComponent<Image>().sprite = desectedImage;
        user.TabSwitched(SquadPanelType.SUBSTITUTE);
    }
    #endregion




    /// <summary>
    /// Binds by child position: children 2 and 3 are the main and substitute panels, and 4 and 5
    /// their tab buttons. Reordering the hierarchy breaks every lookup here.
    /// </summary>
    private void Initialize()
    {
        mainTeamPanel = transform.GetChild(2).gameObject;
        substitutePanel = transform.GetChild(3).gameObject;
        mainTeamInfo = (transform.GetChild(2)).GetComponent<PlayerInfoRowManager>();
        substituteInfo = (transform.GetChild(3)).GetComponent<PlayerInfoRowManager>();
        mainTeamList = new List<CoreData.IPlayer>();
        substituteList = new List<CoreData.IPlayer>();
        playerManager = GameController.Controller().DataManager.PlayerManager;
        mainTeamButton = (transform.GetChild(4)).GetComponent<Button>();
        substituteButton = (transform.GetChild(5)).GetComponent<Button>();
        // The main button's starting sprite is taken as the selected look and the substitute
        // button's as the deselected one.
        selectedImage = (transform.GetChild(4)).GetComponent<Image>().sprite;
        desectedImage = (transform.GetChild(5)).GetComponent<Image>().sprite;
    }

    /// <summary>
    /// Stores the user before Initialize and ButtonInteraction, because the tab handlers call it.
    /// </summary>
    public void SetSquad(CoreData.ITeam team, ISquadUser user, ConfigSquadPanel config)
    {
        this.user = user;
        Initialize();
        ButtonInteraction();
        if (mainTeamList != null)
        {
            mainTeamList.Clear();
        }
        if (substituteList != null)
        {
            substituteList.Clear();
        }
        // Walks BattingLineUp by index, so the main panel keeps the line-up order; a line-up of 3
        // ids yields 3 rows.
        var iter = 0;
        while (iter < team.BattingLineUp.Count)
        {
            mainTeamList.Add(playerManager.getPlayer(team.BattingLineUp[iter]));
            iter++;
        }
        mainTeamInfo.Populate(mainTeamList, this, SquadPanelType.MAIN_SQUAD);
        // When operateBoth is false the substitute list stays empty and its panel is never
        // populated.
        if (config.operateBoth)
        {
            iter = 0;
            while (iter < team.Substitute.Count)
            {
                substituteList.Add(playerManager.getPlayer(team.Substitute[iter]));
                iter++;
            }
            substituteInfo.Populate(substituteList, this, SquadPanelType.SUBSTITUTE);
        }
        // Visibility follows showBothPanel independently of operateBoth, so an unpopulated
        // substitute panel can still be shown.
        substitutePanel.SetActive(config.showBothPanel);
    }

    /// <summary>
    /// Receives row selections and forwards them, with the panel they came from, to the user.
    /// </summary>
    public void SelectedId(int playerId, SquadPanelType panelType)
    {
        user.SelectedPlayerId(playerId, panelType);
    }

    /// <summary>
    /// Searches the main panel first and returns the substitute panel's result otherwise, which can
    /// itself be null.
    /// </summary>
    public Transform getPlayerBox(int playerId)
    {
        if (mainTeamInfo.getPlayerInfoRowTransform(playerId) != null)
            return mainTeamInfo.getPlayerInfoRowTransform(playerId);
        else
            return substituteInfo.getPlayerInfoRowTransform(playerId);
    }

    /// <summary>
    /// Panel types other than the two handled cases are ignored.
    /// </summary>
    public void HighlightRow(int playerId, SquadPanelType panelType,
        Sprite custom = null)
    {
        switch (panelType)
        {
            case SquadPanelType.MAIN_SQUAD:
                mainTeamInfo.HighlightRow(playerId, custom);
                break;
            case SquadPanelType.SUBSTITUTE:
                substituteInfo.HighlightRow(playerId, custom);
                break;
        }
    }

    /// <summary>
    /// Tries the main panel, and only if it reports no matching row does it try the substitutes.
    /// </summary>
    public void DeselectRow(int playerId, Sprite custom = null)
    {
        if (!mainTeamInfo.DeselectRow(playerId, custom))
            substituteInfo.DeselectRow(playerId, custom);
    }

    public void DeselectAll(SquadPanelType panelType)
    {
        switch (panelType)
        {
            case SquadPanelType.MAIN_SQUAD:
                mainTeamInfo.DeselectAll();
                break;
            case SquadPanelType.SUBSTITUTE:
                substituteInfo.DeselectAll();
                break;
        }
    }

}
