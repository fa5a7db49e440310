using CoreData;
using UnityEngine;

/// <summary>
/// A batsman's row in team management, with his batting figures.
/// </summary>
public class BatsmanInfo : MonoBehaviour
{
    public void ShowBattingDetails(IPlayer player, TeamManagementController controller, int index) { throw new System.NotImplementedException(); }
    public void SelectRow() { throw new System.NotImplementedException(); }
    public void DeselectRow() { throw new System.NotImplementedException(); }
}
