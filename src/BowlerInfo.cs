using CoreData;
using UnityEngine;

/// <summary>
/// A bowler's row in team management, with his bowling figures.
/// </summary>
public class BowlerInfo : MonoBehaviour
{
    public void ShowBowlingDetails(IPlayer player, TeamManagementController controller, int index) { throw new System.NotImplementedException(); }
    public void SelectRow() { throw new System.NotImplementedException(); }
    public void DeselectRow() { throw new System.NotImplementedException(); }
}
