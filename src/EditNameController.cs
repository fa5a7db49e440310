using CoreData;
using UnityEngine;

/// <summary>
/// The panel that renames a player.
/// </summary>
public class EditNameController : MonoBehaviour, IBackButtonSubscriber
{
    public void SetInfo(IPlayer player, TeamManagementController controller) { throw new System.NotImplementedException(); }
    public void BackPressed() { throw new System.NotImplementedException(); }
}
