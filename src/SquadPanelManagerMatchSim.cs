/*
 * Extends the squad panel with live match updates on the main team's rows. It marks batsmen on the
 * pitch, runs, bowling spells, shots and wickets, and controls which rows are clickable while the
 * next batsman is chosen. It also reorders rows and reports the current batting order. Every
 * method addresses rows by player id through the inherited mainTeamInfo, so SetSquad must already
 * have filled it.
 */
using System.Collections.Generic;
using UnityEngine;

public class SquadPanelManagerMatchSim : SquadPanelManager
{
    /// <summary>
    /// Ids of dismissed players in the current innings; emptied by resetAfterInnigs.
    /// </summary>
    private List<int> fallenWickets = new List<int>();

    internal void batsmanOnPitch(int playerId, ScoreCard.BattingSCEntry battingEntry)
    {
        mainTeamInfo.getPlayerInfoRow(playerId).BatsmanOnPitch(battingEntry);
    }

    /// <summary>
    /// The first player's row is shown at full opacity and the second's hidden at zero, so the pair
    /// marks which batsman is currently active.
    /// </summary>
    public void updateRun(int playerId, int playerId2)
    {
        mainTeamInfo.getPlayerInfoRow(playerId).UpdateRun();
        mainTeamInfo.getPlayerInfoRow(playerId).HighlightRow();
        mainTeamInfo.getPlayerInfoRow(playerId).SetOpacity(1);
        mainTeamInfo.getPlayerInfoRow(playerId2).SetOpacity(0);
    }

    public void updateBowlingData(int playerId)
    {
        mainTeamInfo.getPlayerInfoRow(playerId).UpdateBowlingSpell();
        mainTeamInfo.getPlayerInfoRow(playerId).HighlightRow();
    }

    /// <summary>
    /// Takes the main panel's id list and resets each row, optionally to the custom sprite.
    /// </summary>
    internal void resetAfterInnigs(Sprite custom = null)
    {
        fallenWickets.Clear();
        var playerIdList = mainTeamInfo.getPlayerIdList();
        for (int iter = 0; iter < playerIdList.Count; iter++)
        {
            mainTeamInfo.getPlayerInfoRow(playerIdList[iter]).ResetRow(custom);

        }
    }

    internal void WicketFallen(int playerId)
    {
        fallenWickets.Add(playerId);
        mainTeamInfo.getPlayerInfoRow(playerId).wicketEffect();
    }

    public void DisableAllInteraction()
    {
        for (int iter = 0; iter < mainTeamInfo.getPlayerIdList().Count; iter++)
        {
            mainTeamInfo.getPlayerInfoRow(mainTeamInfo.getPlayerIdList()[iter]).DisableInteraction();
        }
    }

    public void EnableAllInteraction()
    {
        for (int iter = 0; iter < mainTeamInfo.getPlayerIdList().Count; iter++)
        {
            mainTeamInfo.getPlayerInfoRow(mainTeamInfo.getPlayerIdList()[iter]).EnableInteraction();
        }
    }

    /// <summary>
    /// Rows before nextIndexToPick are disabled and the rest enabled, with exactly that index
    /// selected. With index 3, rows 0 to 2 are locked, row 3 is selected and rows 4 onward stay
    /// clickable.
    /// </summary>
    internal void SelectNextBatsman(int nextIndexToPick)
    {

        var playerIdList = mainTeamInfo.getPlayerIdList();
        for (int iter = 0; iter < playerIdList.Count; iter++)
        {

            if (iter >= nextIndexToPick)
            {
                mainTeamInfo.getPlayerInfoRow(playerIdList[iter]).EnableInteraction();
                if (iter == nextIndexToPick)
                {
                    mainTeamInfo.Select(playerIdList[iter]);
                }
            }
            else
            {
                mainTeamInfo.getPlayerInfoRow(playerIdList[iter]).DisableInteraction();
            }
        }
    }

    public void DisableInteractionOf(int playerId)
    {
        mainTeamInfo.getPlayerInfoRow(playerId).DisableInteraction();

    }

    /// <summary>
    /// Moves the row's transform among its siblings, then asks mainTeamInfo to update its entries
    /// from the new order. getPlayerBox also searches the substitute panel when the id is not in
    /// the main one.
    /// </summary>
    internal void MovePlayerToPosition(int selectedPlayerId, int targetIndex)
    {
        getPlayerBox(selectedPlayerId).SetSiblingIndex(targetIndex);
        mainTeamInfo.updateEntry();
    }

    /// <summary>
    /// The order reflects any earlier MovePlayerToPosition calls.
    /// </summary>
    public List<int> GetCurrentSequence()
    {
        return mainTeamInfo.getPlayerIdList();
    }

    public void DisablePlayAs(int selectedPlayerId)
    {
        mainTeamInfo.getPlayerInfoRow(selectedPlayerId).DisablePlayAsPlayer();
    }

    public void EnablePlayAs(int selectedPlayerId)
    {
        mainTeamInfo.getPlayerInfoRow(selectedPlayerId).EnablePlayAsPlayer();

    }

    public void ShotEffect(int playerId)
    {
        mainTeamInfo.getPlayerInfoRow(playerId).ShotEffect();
    }
}
