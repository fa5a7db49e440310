/*
 * Squad panel callbacks: selection and tab switches tagged with SquadPanelType, swap completion
 * with interPanel defaulting to false, and captain or keeper changes.
 */
using UnityEngine;

public interface ISquadUser
{
    void SelectedPlayerId(int playerId, SquadPanelType panelType);
    void TabSwitched(SquadPanelType panelType);
    void SwappingDone(bool interPanel = false);
    void SetNewCaptain();
    void SetNewKeeper();
}
