using System.Collections.Generic;
using CoreData;
using UnityEngine;

/// <summary>
/// The rows of a squad panel, one PlayerInfoRow for each player, its children in list order.
/// Rows can be moved, within the panel or to another; updateEntry reads the order again.
/// </summary>
public class PlayerInfoRowManager : MonoBehaviour
{
    private List<PlayerInfoRow> rows = new List<PlayerInfoRow>();
    private List<int> playerIdList = new List<int>();
    private List<IPlayer> playerList = new List<IPlayer>();
    private SquadPanelManager panelManager;
    private SquadPanelType panelType;

    /// <summary>
    /// Fills a row for each player and hides the rows left over.
    /// </summary>
    public void Populate(List<IPlayer> players, SquadPanelManager panelManager, SquadPanelType panelType)
    {
        this.panelManager = panelManager;
        this.panelType = panelType;
        int teamId = GameController.Controller().DataManager.GamePlayer.TeamId;
        int i = 0;
        for (; i < players.Count; i++)
        {
            Transform row = transform.GetChild(i);
            row.gameObject.SetActive(true);
            row.GetComponent<PlayerInfoRow>().SetPlayer(players[i], teamId, panelManager, panelType);
        }
        for (; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        updateEntry();
    }

    public void HighlightRow(int playerId, Sprite highlight)
    {
        PlayerInfoRow row = getPlayerInfoRow(playerId);
        if (row != null)
        {
            row.Highlight(highlight);
        }
    }

    /// <summary>
    /// False when the player has no row in this panel.
    /// </summary>
    public bool DeselectRow(int playerId, Sprite normal)
    {
        PlayerInfoRow row = getPlayerInfoRow(playerId);
        if (row == null)
        {
            return false;
        }
        row.Deselect(normal);
        return true;
    }

    public void DeselectAll()
    {
        for (int i = 0; i < rows.Count; i++)
        {
            rows[i].Deselect(null);
        }
    }

    /// <summary>
    /// Marks the player's row as the one picked, and no other.
    /// </summary>
    public void Select(int playerId)
    {
        DeselectAll();
        HighlightRow(playerId, null);
    }

    public List<int> getPlayerIdList()
    {
        return playerIdList;
    }

    public List<IPlayer> getPlayerList()
    {
        return playerList;
    }

    /// <summary>
    /// Null when the player has no row in this panel.
    /// </summary>
    public Transform getPlayerInfoRowTransform(int playerId)
    {
        PlayerInfoRow row = getPlayerInfoRow(playerId);
        return row != null ? row.transform : null;
    }

    public PlayerInfoRow getPlayerInfoRow(int playerId)
    {
        return rows.Find(row => row.Player.PlayerId == playerId);
    }

    /// <summary>
    /// Reads the rows again in their order under this panel, taking in any moved here.
    /// </summary>
    public void updateEntry()
    {
        rows.Clear();
        playerIdList.Clear();
        playerList.Clear();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            PlayerInfoRow row = child.GetComponent<PlayerInfoRow>();
            if (child.gameObject.activeSelf && row != null && row.Player != null)
            {
                row.SetPanel(panelManager, panelType);
                rows.Add(row);
                playerIdList.Add(row.Player.PlayerId);
                playerList.Add(row.Player);
            }
        }
    }
}
