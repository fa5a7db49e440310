using System.Collections.Generic;
using CoreData;
using UnityEngine;

/// <summary>
/// The rows of a squad panel, one PlayerInfoRow for each player.
/// </summary>
public class PlayerInfoRowManager : MonoBehaviour
{
    public void Populate(List<IPlayer> players, SquadPanelManager panelManager, SquadPanelType panelType) { throw new System.NotImplementedException(); }
    public void HighlightRow(int index, Sprite highlight) { throw new System.NotImplementedException(); }
    public bool DeselectRow(int index, Sprite normal) { throw new System.NotImplementedException(); }
    public void DeselectAll() { throw new System.NotImplementedException(); }
    public void Select(int playerId) { throw new System.NotImplementedException(); }
    public List<int> getPlayerIdList() { throw new System.NotImplementedException(); }
    public List<IPlayer> getPlayerList() { throw new System.NotImplementedException(); }
    public Transform getPlayerInfoRowTransform(int index) { throw new System.NotImplementedException(); }
    public PlayerInfoRow getPlayerInfoRow(int playerId) { throw new System.NotImplementedException(); }
    public void updateEntry() { throw new System.NotImplementedException(); }
}
